// Replacement for iTween, the tweening library (outside code that no registry serves), written
// from its callers here. A tween is a component on its target, run by the frame loop.
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

public class iTween : MonoBehaviour
{
    // easeOutExpo is the only ease that the scripts name, so every tween takes it.
    public enum EaseType
    {
        easeOutExpo,
    }

    float from;
    float to;
    float time;
    float elapsed;
    Material fade;
    string onupdate;
    string oncomplete;
    GameObject onupdatetarget;
    GameObject oncompletetarget;

    /// <summary>
    /// Pairs of a key and its value.
    /// </summary>
    public static Hashtable Hash(params object[] args)
    {
        var hash = new Hashtable();
        for (int i = 0; i < args.Length; i += 2)
        {
            hash[args[i]] = args[i + 1];
        }
        return hash;
    }

    /// <summary>
    /// Sends the eased value from "from" to "to" to "onupdate" every frame for "time" seconds,
    /// then calls "oncomplete" once.
    /// </summary>
    public static void ValueTo(GameObject target, Hashtable args)
    {
        Launch(target, args, Convert.ToSingle(args["from"]), Convert.ToSingle(args["to"]), null);
    }

    /// <summary>
    /// Fades the alpha of the target's renderer material to "alpha" over "time" seconds, then
    /// calls "oncomplete".
    /// </summary>
    public static void FadeTo(GameObject target, Hashtable args)
    {
        var material = target.GetComponent<Renderer>().material;
        Launch(target, args, material.color.a, Convert.ToSingle(args["alpha"]), material);
    }

    static void Launch(GameObject target, Hashtable args, float from, float to, Material fade)
    {
        var tween = target.AddComponent<iTween>();
        tween.from = from;
        tween.to = to;
        tween.fade = fade;
        tween.time = Convert.ToSingle(args["time"]);
        tween.onupdate = (string)args["onupdate"];
        tween.oncomplete = (string)args["oncomplete"];
        tween.onupdatetarget = (GameObject)args["onupdatetarget"] ?? target;
        tween.oncompletetarget = (GameObject)args["oncompletetarget"] ?? target;
    }

    public static void Stop(GameObject target)
    {
        foreach (var tween in target.components.OfType<iTween>().ToArray())
        {
            DestroyImmediate(tween);
        }
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float t = time > 0 ? Math.Min(elapsed / time, 1) : 1;
        float value = t < 1 ? from + (to - from) * (1 - (float)Math.Pow(2, -10 * t)) : to;
        if (fade != null)
        {
            fade.color = new Color(fade.color.r, fade.color.g, fade.color.b, value);
        }
        else if (onupdate != null)
        {
            onupdatetarget.SendMessage(onupdate, value);
        }
        if (t >= 1)
        {
            DestroyImmediate(this);
            if (oncomplete != null)
            {
                oncompletetarget.SendMessage(oncomplete);
            }
        }
    }
}
