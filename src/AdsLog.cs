/*
 * Sends ad log messages to Unity's console unless the static IsLogOff switch is on;
 * AdsMediationBundle sets that switch at Start.
 */
using UnityEngine;

public class AdsLog
{
    /// <summary>
    /// One switch, shared by every caller, silences all six methods.
    /// </summary>
    public static bool IsLogOff = false;
    public static void Log(object message)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.Log(message);
    }

    /// <summary>
    /// Object here is UnityEngine.Object, since only UnityEngine is imported; the context lets the
    /// console highlight that object.
    /// </summary>
    public static void Log(object message, Object context)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.Log(message, context);
    }

    public static void LogWarning(object message)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.LogWarning(message);
    }

    public static void LogWarning(object message, Object context)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.LogWarning(message, context);
    }

    public static void LogError(object message)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.LogError(message);
    }

    public static void LogError(object message, Object context)
    {
        if (IsLogOff)
        {
            return;
        }
        Debug.LogError(message, context);
    }
}
