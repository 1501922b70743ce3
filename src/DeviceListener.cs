using UnityEngine;

/// <summary>
/// Passes the host's pause and resume on to whoever subscribed to PauseEvent and ResumeEvent.
/// </summary>
public class DeviceListener : MonoBehaviour
{
    public static DeviceListenerEvent PauseEvent;
    public static DeviceListenerEvent ResumeEvent;

    void OnApplicationPause(bool pause)
    {
        if (pause)
        {
            if (PauseEvent != null)
            {
                PauseEvent();
            }
        }
        else if (ResumeEvent != null)
        {
            ResumeEvent();
        }
    }
}
