/*
 * Decorator that times each read of the wrapped tpf under its label with SimpleProfiler and prints
 * all totals after every read. Speed and pause pass straight through.
 */
using PathologicalGames;

public class TimeServiceProfiler : ITimeService
{
    private ITimeService wrapee;
    private string label;

    private TimeServiceProfiler(string label, ITimeService service)
    {
        wrapee = service;
        this.label = label;
    }

    public static TimeServiceProfiler FromService(string label, ITimeService wrapee)
    {
        return new TimeServiceProfiler(label, wrapee);
    }

    public float tpf
    {
        get
        {
            SimpleProfiler.Instance.MarkStart(label);
            float result = wrapee.tpf;
            SimpleProfiler.Instance.MarkEnd(label);

            // Printing here logs one line for each profiled label on every single read of tpf.
            SimpleProfiler.Instance.Print();

            return result;
        }
    }

    public float Speed
    {
        get { return wrapee.Speed; } 
        set { wrapee.Speed = value; }
    }

    public bool Pause
    {
        get { return wrapee.Pause; } 
        set { wrapee.Pause = value; }
    }
}
