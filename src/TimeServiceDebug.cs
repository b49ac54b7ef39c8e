/*
 * Decorator that forwards every time-service member to a wrapped service and logs each read and
 * write to the console.
 */
using PathologicalGames;
using UnityEngine;

public class TimeServiceDebug : ITimeService
{
    private ITimeService wrapee;

    private TimeServiceDebug(ITimeService service)
    {
        wrapee = service;
    }

    public static TimeServiceDebug FromTimeService(ITimeService wrapee)
    {
        return new TimeServiceDebug(wrapee);
    }

    public float tpf
    {
        get
        {
            Debug.Log("TimeServiceDebug - tpf: " + wrapee.tpf);
            return wrapee.tpf;
        }
    }

    public float Speed
    {
        get
        {
            Debug.Log("TimeServiceDebug - Speed: " + wrapee.Speed);
            return wrapee.Speed;
        }
        set
        {
            // The old speed is captured before the write, and the new one is read back from the
            // wrapped service. For example, a paused standard service keeps speed at 0, so setting
            // 3 logs "from: 0, to: 0".
            float wasSpeed = wrapee.Speed;
            wrapee.Speed = value;
            Debug.Log("TimeServiceDebug - Speed Set from: " + wasSpeed + ", to: " + wrapee.Speed);
        }
    }

    public bool Pause
    {
        get
        {
            Debug.Log("TimeServiceDebug - Pause: " + wrapee.Pause);
            return wrapee.Pause;
        }
        set
        {
            // In the same way, the logged result is whatever the wrapped service reports after the
            // change.
            bool wasPause = wrapee.Pause;
            wrapee.Pause = value;
            Debug.Log("TimeServiceDebug - Pause Set from: " + wasPause + ", to: " + wrapee.Pause);
        }
    }
}
