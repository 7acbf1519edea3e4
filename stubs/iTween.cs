// Stands in for the iTween animation plug-in: MoveTo/ScaleTo move or scale the object linearly over
// "time" seconds of frames, then send "oncomplete" (with "oncompleteparams") to
// "oncompletetarget" (default: the moved object) by SendMessage.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// One running tween, a component on the animated object (removed when done). A new tween of the
/// same kind on the object replaces the running one.
/// </summary>
public class iTween : MonoBehaviour
{
    private bool move;
    private bool local;
    private Vector3 from;
    private Vector3 to;
    private float duration;
    private float elapsed;
    private Hashtable args;

    /// <summary>A Hashtable of alternating keys and values.</summary>
    public static Hashtable Hash(params object[] args)
    {
        Hashtable table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    /// <summary>Moves to "position" and/or "x"/"y"/"z" (local coordinates with "islocal").</summary>
    public static void MoveTo(GameObject target, Hashtable args)
    {
        Launch(target, args, true);
    }

    /// <summary>Scales to "scale" and/or "x"/"y"/"z".</summary>
    public static void ScaleTo(GameObject target, Hashtable args)
    {
        Launch(target, args, false);
    }

    private static void Launch(GameObject target, Hashtable args, bool move)
    {
        foreach (iTween running in target.GetComponents<iTween>().Where(t => t.move == move))
        {
            Destroy(running);
            running.enabled = false;
        }
        iTween tween = target.AddComponent<iTween>();
        tween.move = move;
        tween.local = move && args["islocal"] is bool && (bool)args["islocal"];
        tween.args = args;
        tween.duration = args.ContainsKey("time") ? ToFloat(args["time"]) : 1f;
        tween.elapsed = args.ContainsKey("delay") ? -ToFloat(args["delay"]) : 0f;
        Transform t = target.transform;
        tween.from = !move ? t.localScale : tween.local ? t.localPosition : t.position;
        Vector3 end = args[move ? "position" : "scale"] is Vector3 ? (Vector3)args[move ? "position" : "scale"] : tween.from;
        if (args.ContainsKey("x"))
        {
            end.x = ToFloat(args["x"]);
        }
        if (args.ContainsKey("y"))
        {
            end.y = ToFloat(args["y"]);
        }
        if (args.ContainsKey("z"))
        {
            end.z = ToFloat(args["z"]);
        }
        tween.to = end;
    }

    private static float ToFloat(object value)
    {
        return Convert.ToSingle(value, System.Globalization.CultureInfo.InvariantCulture);
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        if (elapsed < 0f)
        {
            return;
        }
        float progress = duration <= 0f ? 1f : Mathf.Clamp01(elapsed / duration);
        Apply(Vector3.Lerp(from, to, progress));
        if (progress < 1f)
        {
            return;
        }
        enabled = false;
        Destroy(this);
        string message = args["oncomplete"] as string;
        if (message != null)
        {
            GameObject receiver = args["oncompletetarget"] as GameObject ?? gameObject;
            object parameter = args["oncompleteparams"];
            if (parameter == null)
            {
                receiver.SendMessage(message);
            }
            else
            {
                receiver.SendMessage(message, parameter);
            }
        }
    }

    private void Apply(Vector3 value)
    {
        if (!move)
        {
            transform.localScale = value;
        }
        else if (local)
        {
            transform.localPosition = value;
        }
        else
        {
            transform.position = value;
        }
    }
}
