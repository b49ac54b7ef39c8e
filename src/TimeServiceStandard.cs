/*
 * Scales Unity's frame delta by a speed. Pausing parks the current speed and holds speed at zero
 * until the game resumes.
 */
using UnityEngine;

public class TimeServiceStandard : ITimeService {

    private float speed = 1.0f;

    private bool paused = false;
    private float unpauseSpeed = 1.0f;

    private TimeServiceStandard() { }

    public float Speed
    {
        get { return speed; }
        set
        {
            // While paused, the new value is kept for resume and tpf stays zero. For example,
            // pausing at 2, setting 3 and then resuming gives speed 3.
            if (Pause)
            {
                unpauseSpeed = value;
            }
            else
            {
                speed = value;
            }
        }
    }

    public float tpf
    {
        get { return speed * Time.deltaTime; }
    }

    public bool Pause
    {
        get { return paused; }
        set
        {
            // A repeated pause write is ignored, so unpauseSpeed is never overwritten with zero.
            if (paused != value)
            {
                paused = value;

                if (paused)
                {
                    unpauseSpeed = speed;
                    speed = 0.0f;
                }
                else
                {
                    speed = unpauseSpeed;
                }
            }
        }
    }

    public static TimeServiceStandard FromSpeed(float speed)
    {
        // The initializer goes through the Speed setter, and since a new service is unpaused, the
        // value lands in speed.
        return new TimeServiceStandard {Speed = speed};
    }

}
