// Stand-in for the iTween editor plugin: ScaleTo really tweens localScale over game frames (time, delay,
// x, y) and then sends oncomplete to its oncompletetarget, so popups finish as they would in the game.
using System;
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
    public enum EaseType
    {
        linear,
        easeOutSine,
    }

    Hashtable args;
    float elapsed;
    bool running;
    Vector3 from;

    public static Hashtable Hash(params object[] args)
    {
        var table = new Hashtable();
        for (int i = 0; i + 1 < args.Length; i += 2)
        {
            table[args[i]] = args[i + 1];
        }
        return table;
    }

    public static void ScaleTo(GameObject target, Hashtable args)
    {
        target.AddComponent<iTween>().args = args;
    }

    public static void Stop(GameObject target)
    {
        foreach (iTween tween in target.GetComponents<iTween>())
        {
            Destroy(tween);
        }
    }

    float Number(string key, float fallback)
    {
        return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
    }

    void Update()
    {
        elapsed += Time.deltaTime;
        float delay = Number("delay", 0);
        if (elapsed < delay)
        {
            return;
        }
        if (!running)
        {
            running = true;
            from = transform.localScale;
        }
        float time = Number("time", 1);
        float t = time <= 0 ? 1 : Mathf.Min(1, (elapsed - delay) / time);
        // Any ease type but linear runs as a sine ease-out here, and that is also the default,
        // unlike iTween, whose default is easeOutExpo.
        float eased = (EaseType)(args["easeType"] ?? EaseType.easeOutSine) == EaseType.linear ? t : (float)Math.Sin(t * Math.PI / 2);
        Vector3 to = new Vector3(Number("x", from.x), Number("y", from.y), Number("z", from.z));
        transform.localScale = from + (to - from) * eased;
        if (t >= 1)
        {
            Destroy(this);
            if (args["oncomplete"] is string callback)
            {
                GameObject target = args["oncompletetarget"] as GameObject ?? gameObject;
                target.SendMessage(callback, args["oncompleteparams"], SendMessageOptions.DontRequireReceiver);
            }
        }
    }
}
