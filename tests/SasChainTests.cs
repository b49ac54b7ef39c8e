/*
 * Tests SAS action chains: a queue started by SAS_Trigger_OnStart, a timed enable under
 * SAS_Trigger_OnEnabled, SAS_List with its listen flags, stopping a queue and one of its children,
 * and the NGUI button and interaction triggers. Count is the test action: it counts its launches
 * and finishes at once.
 */
using UnityEngine;
using Xunit;

public class SasChainTests : SceneTest
{
    private class Count : Abstract_SAS_ScriptAction
    {
        public int n;

        /// <summary>
        /// Done is called inside the launch, so a queue or list waiting on it moves on in the same
        /// call.
        /// </summary>
        protected override void OnLaunch()
        {
            n++;
            Done();
        }
    }

    [Fact]
    public void QueueOnStartShowsTargetThenHidesItAfterWait()
    {
        GameObject scene = Obj("Scene");
        GameObject target = Obj("Target", scene);
        target.SetActive(false);
        GameObject chain = Obj("Chain", scene);
        SAS_EnableObject show = chain.AddComponent<SAS_EnableObject>();
        show.objectToEnable = target;
        SAS_Wait wait = chain.AddComponent<SAS_Wait>();
        wait.time = 0.5f;
        SAS_EnableObject hide = chain.AddComponent<SAS_EnableObject>();
        hide.objectToEnable = target;
        hide.shouldEnable = false;
        SAS_Queue queue = chain.AddComponent<SAS_Queue>();
        queue.queue = new Abstract_SAS_ScriptAction[] { show, wait, hide };
        chain.AddComponent<SAS_Trigger_OnStart>().action = queue;
        scene.SetActive(true);

        // The show step runs at start. The 0.5 s wait is still running after 4 frames and over by
        // 6, by which point the hide step has run.
        Frames(4);
        Assert.True(target.activeSelf);
        Frames(2);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void EnableForLimitedTimeOnEnabled()
    {
        GameObject scene = Obj("Scene");
        GameObject target = Obj("Target", scene);
        target.SetActive(false);
        SAS_EnableObjectForLimitedTime action = Obj("Action", scene).AddComponent<SAS_EnableObjectForLimitedTime>();
        action.objectToEnable = target;
        action.duration = 0.5f;
        action.gameObject.AddComponent<SAS_Trigger_OnEnabled>().action = action;
        scene.SetActive(true);

        // OnEnabled fires during SetActive, so the target is showing before any frame passes.
        Assert.True(target.activeSelf);
        Frames(4);
        Assert.True(target.activeSelf);
        Frames(2);
        Assert.False(target.activeSelf);
    }

    [Fact]
    public void ListChecksArraysAndReportsListenedActions()
    {
        GameObject scene = Obj("Scene");
        Count a = Obj("A", scene).AddComponent<Count>();
        Count b = Obj("B", scene).AddComponent<Count>();
        SAS_List bad = Obj("Bad", scene).AddComponent<SAS_List>();
        bad.actions = new Abstract_SAS_ScriptAction[] { a, b };
        // With one flag for two actions, this list logs the mismatch on start.
        bad.shouldListen = new[] { true };
        SAS_List list = Obj("List", scene).AddComponent<SAS_List>();
        list.actions = new Abstract_SAS_ScriptAction[] { a, b };
        // Only b is listened to. Both actions run, and the list's OnDone fires once.
        list.shouldListen = new[] { false, true };
        int done = 0;
        list.OnDone += x => done++;
        scene.SetActive(true);
        Frames(1);

        Assert.Contains("SAS_List corrupted! # of actions: 2, # of shouldListen: 1", Log);
        list.Launch();
        Assert.Equal((1, 1, 1), (a.n, b.n, done));
    }

    [Fact]
    public void StoppedWaitNeverFiresAndQueueMovesOnOnlyForStoppedChild()
    {
        GameObject scene = Obj("Scene");
        GameObject chain = Obj("Chain", scene);
        SAS_Wait wait = chain.AddComponent<SAS_Wait>();
        wait.time = 0.5f;
        Count next = chain.AddComponent<Count>();
        SAS_Queue queue = chain.AddComponent<SAS_Queue>();
        queue.queue = new Abstract_SAS_ScriptAction[] { wait, next };
        scene.SetActive(true);

        // Stopping the queue during the wait means the wait's end never reaches next.
        queue.Launch();
        Frames(2);
        queue.Stop();
        Frames(10);
        Assert.Equal(0, next.n);

        // Stopping the running child instead counts as its end. The queue moves straight on to
        // next, and the stopped wait does not fire later.
        queue.Launch();
        wait.Stop();
        Assert.Equal(1, next.n);
        Frames(10);
        Assert.Equal(1, next.n);
    }

    [Fact]
    public void ButtonHoldsBackHoverRightAfterClick()
    {
        GameObject scene = Obj("Scene");
        GameObject button = Obj("Button", scene);
        SAS_Trigger_NGUI_Button trigger = button.AddComponent<SAS_Trigger_NGUI_Button>();
        Count click = button.AddComponent<Count>(), hover = button.AddComponent<Count>();
        trigger.onClickAction = click;
        trigger.onHoverAction = hover;
        scene.SetActive(true);

        // A hover that arrives right after a click is held back.
        button.SendMessage("OnClick");
        button.SendMessage("OnHover", true);
        Frames(1);
        Assert.Equal((1, 0), (click.n, hover.n));
        Frames(5);
        // Hover out does not launch the hover action. A later hover in does, once the hold after
        // the click is over.
        button.SendMessage("OnHover", false);
        Frames(1);
        Assert.Equal(0, hover.n);
        button.SendMessage("OnHover", true);
        Frames(1);
        Assert.Equal(1, hover.n);
    }

    [Fact]
    public void InteractionFiresOnlyItsOwnTriggerKind()
    {
        GameObject scene = Obj("Scene");
        GameObject widget = Obj("Widget", scene);
        var kinds = (SAS_Trigger_NGUI_Interaction.Trigger[])System.Enum.GetValues(typeof(SAS_Trigger_NGUI_Interaction.Trigger));
        Count[] counts = new Count[kinds.Length];
        // Adds one trigger component per Trigger kind, each with its own counter.
        for (int i = 0; i < kinds.Length; i++)
        {
            SAS_Trigger_NGUI_Interaction t = widget.AddComponent<SAS_Trigger_NGUI_Interaction>();
            t.trigger = kinds[i];
            t.action = counts[i] = Obj("Action" + i, scene).AddComponent<Count>();
        }
        scene.SetActive(true);

        widget.SendMessage("OnClick");
        widget.SendMessage("OnHover", true);
        widget.SendMessage("OnHover", false);
        widget.SendMessage("OnPress", true);
        widget.SendMessage("OnPress", false);
        widget.SendMessage("OnDoubleClick");
        // Every counter ends at exactly 1, so each kind answered one of the six messages and none
        // answered more.
        Assert.All(counts, c => Assert.Equal(1, c.n));
    }
}
