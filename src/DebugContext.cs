/*
 * Static holder for the scene the debug screen returns to.
 */
using UnityEngine;

public static class DebugContext
{
    public static string previousScene;
}
