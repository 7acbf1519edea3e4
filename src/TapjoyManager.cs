using UnityEngine;

/// <summary>
/// Tapjoy 管理
/// Only referenced as an inspector field type (MainController, Main2Controller); it does nothing.
/// </summary>
public class TapjoyManager : MonoBehaviour
{
}
