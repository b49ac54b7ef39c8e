/*
 * Time service that reports zero frame time and zero speed, is never paused, and ignores every
 * write. Services installs it when none is registered.
 */
using UnityEngine;

public class TimeServiceNull : ITimeService {

    private TimeServiceNull() { }

    public float tpf
    {
        get { return 0.0f; }
    }

    public float Speed
    {
        get { return 0.0f; }
        set { } // this intentionally does nothing
    }

    public bool Pause
    {
        get { return false; }
        set { } // this intentionally does nothing
    }

    public static TimeServiceNull Create()
    {
        return new TimeServiceNull();
    }   
}
