/*
 * Tests an SAS_MoveOnBCurve run inside an SAS_Queue, JackpotSpin weights and timing under a
 * Casino, the Easer end points and zero weights in WeightedRandom. Count reads the log to tell how
 * many times the queued debug action ran.
 */
using System.Collections.Generic;
using System.Linq;
using BrivaVia;
using UnityEngine;
using Xunit;

public class CurveAndJackpotTests : SceneTest
{
    /// <summary>
    /// Counts whole trimmed log lines equal to the text, so a message logged again after a relaunch
    /// counts again.
    /// </summary>
    private int Count(string text)
    {
        return Log.Split('\n').Count(l => l.Trim() == text);
    }

    [Fact]
    public void MoveOnCurveEndsAtLastPointAndQueueMovesOnOnce()
    {
        GameObject scene = Obj("Scene");
        BezierCurve curve = Obj("Curve", scene).AddComponent<BezierCurve>();
        // This is a quadratic curve. At its midpoint, 0.25·(0,0) + 0.5·(1,2) + 0.25·(2,0) = (1,1).
        Vector3[] at = { new Vector3(0, 0, 0), new Vector3(1, 2, 0), new Vector3(2, 0, 0) };
        curve.points = at.Select((p, i) => { Transform t = Obj("P" + i, curve.gameObject).transform; t.position = p; return t; }).ToArray();
        GameObject ball = Obj("Ball", scene);
        GameObject chain = Obj("Chain", scene);
        SAS_MoveOnBCurve move = chain.AddComponent<SAS_MoveOnBCurve>();
        move.go = ball;
        move.bCurve = curve;
        SAS_Debug arrived = chain.AddComponent<SAS_Debug>();
        arrived.message = "arrived";
        SAS_Queue queue = chain.AddComponent<SAS_Queue>();
        queue.queue = new Abstract_SAS_ScriptAction[] { move, arrived };
        chain.AddComponent<SAS_Trigger_OnStart>().action = queue;
        int done = 0;
        move.OnDone += a => done++;
        scene.SetActive(true);

        // After 6 frames the ball is at the midpoint and the queue has not yet reached the debug
        // action. After 12 frames it is at the last point and "arrived" has been logged once.
        Frames(6);
        Assert.True(ball.transform.position == new Vector3(1, 1, 0));
        Assert.Equal(0, Count("arrived"));
        Frames(6);
        Assert.True(ball.transform.position == new Vector3(2, 0, 0));
        Assert.Equal(1, Count("arrived"));

        // Relaunching starts over from the first point (x is below 1 after 3 frames) and runs the
        // whole queue again, so "arrived" and OnDone each reach 2.
        queue.Launch();
        Frames(3);
        Assert.True(ball.transform.position.x < 1);
        Frames(12);
        Assert.Equal(2, Count("arrived"));
        Assert.Equal(2, done);
    }

    [Fact]
    public void JackpotSpinsByWeightsWithGrowingDelays()
    {
        GameObject scene = Obj("Casino");
        Casino casino = scene.AddComponent<Casino>();
        casino.Jackpot = Obj("Jackpot", scene).AddComponent<JackpotSpin>();
        // Item 0 can only be shown and item 1 can only be won.
        casino.Jackpot.spinItems = new[] { new SpinItem { realWeight = 0, visualWeight = 1 }, new SpinItem { realWeight = 1, visualWeight = 0 } };
        scene.SetActive(true);
        // GetSpins draws the leading spins by visual weight and the last by real weight, giving
        // 0,0,0,0,1.
        Assert.Equal(new[] { 0, 0, 0, 0, 1 }, casino.Jackpot.GetSpins(5));
        Frames(1);

        int start = Time.frameCount;
        List<int> frames = new List<int>(), items = new List<int>();
        // The callback receives a spin index that must count up from 0, along with the drawn item.
        casino.Jackpot.Spin(3, (i, n, item) => { frames.Add(Time.frameCount - start); items.Add(item); Assert.Equal(items.Count - 1, i); });
        Frames(30);
        Assert.Equal(new[] { 0, 0, 1 }, items);
        // Each gap between callbacks is longer than the one before, and the last gap is 10 frames.
        Assert.True(frames[0] > 0 && frames[1] - frames[0] > frames[0] && frames[2] - frames[1] > frames[1] - frames[0]);
        Assert.Equal(10, frames[2] - frames[1]);
    }

    [Fact]
    public void EasesKeepEndsAndWeightZeroIsNeverPicked()
    {
        // Every ease maps t = 0 to the start value 2 and t = 1 to the end value 5.
        foreach (EaserEase e in System.Enum.GetValues(typeof(EaserEase)))
        {
            Assert.Equal(2f, Easer.Ease(e, 2, 5, 0));
            Assert.Equal(5f, Easer.Ease(e, 2, 5, 1));
        }
        float mid = Easer.Ease(EaserEase.OutSine, 2, 5, 0.5f);
        Assert.True(mid > 2 && mid < 5);

        WeightedRandom<string> wr = new WeightedRandom<string>();
        wr.AddWeight("zero", 0);
        wr.AddWeight("a", 1);
        wr.AddWeight("b", 1);
        wr.AddWeight("none", 0);
        HashSet<string> seen = new HashSet<string>();
        // Over 1000 draws only the two weight-1 entries ever appear.
        for (int i = 0; i < 1000; i++) seen.Add(wr.Next());
        Assert.Equal(new[] { "a", "b" }, seen.OrderBy(s => s));
    }
}
