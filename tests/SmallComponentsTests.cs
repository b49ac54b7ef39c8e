/*
 * Checks four small parts. ScreenFader drives a GUITexture's alpha along its curve over the fade
 * time and turns itself off when done. FollowInput moves its object to the camera's near-plane
 * point under a touch, or under the mouse only in the editor. TimeServiceStandard keeps the speed
 * set while paused and scales tpf by it. The null, debug and profiler time services and
 * SimpleProfiler are checked for their values and log lines.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SmallComponentsTests : SceneTest
{
    [Fact]
    public void FaderStartsFadedAndFadesAlongItsCurve()
    {
        GameObject go = Obj("Fader");
        ScreenFader fader = go.AddComponent<ScreenFader>();
        fader.fadeCurve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(1, 0));
        go.SetActive(true);
        Frames(1);
        GUITexture texture = go.GetComponent<GUITexture>();
        // After one frame the fader shows full alpha with its texture on and itself disabled, so
        // nothing fades until Fade is called.
        Assert.Equal((1f, true, false), (texture.color.a, texture.enabled, fader.enabled));

        fader.Fade(1);
        Assert.Equal(1024, texture.pixelInset.width);
        // With the curve running from 1 to 0 over a one-second fade, three 0.25 second frames
        // reach 0.75 and alpha 0.25. The fourth reaches 1 and alpha 0, and the texture and fader
        // switch off.
        Frames(3, 0.25f);
        Assert.Equal((0.25f, true), (texture.color.a, fader.enabled));
        Frames(1, 0.25f);
        Assert.Equal((0f, false, false), (texture.color.a, texture.enabled, fader.enabled));

        fader.fadeCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        // A half-second fade on a rising curve reaches alpha 1 after two 0.25 frames; unlike the
        // fade to 0, the texture stays on.
        fader.Fade(0.5f);
        Frames(2, 0.25f);
        Assert.Equal((1f, true, false), (texture.color.a, texture.enabled, fader.enabled));
    }

    [Fact]
    public void FollowInputTracksTheTouchAndTheMouseOnlyInTheEditor()
    {
        GameObject scene = Obj("Scene");
        Camera cam = Obj("Camera", scene).AddComponent<Camera>();
        FollowInput follow = Obj("Cursor", scene).AddComponent<FollowInput>();
        follow.cam = cam;
        scene.SetActive(true);
        // At maps a screen point onto the camera's near plane, the point the follower is expected
        // to take.
        Vector3 At(float x, float y) => cam.ScreenToWorldPoint(new Vector3(x, y, cam.nearClipPlane));

        Input.mousePosition = new Vector3(100, 50, 0);
        Frames(1);
        // Outside the editor the mouse is ignored, so the object sits at the point for screen (0,
        // 0).
        Assert.Equal(At(0, 0), follow.transform.position);
        Application.isEditor = true;
        Frames(1);
        Assert.Equal(At(100, 50), follow.transform.position);
        // A touch takes the place of the mouse position.
        Input.touches = new[] { new Touch { position = new Vector2(600, 400) } };
        Frames(1);
        Assert.Equal(At(600, 400), follow.transform.position);
    }

    [Fact]
    public void StandardTimeKeepsTheSpeedSetWhilePaused()
    {
        GameObject go = Obj("Services");
        go.AddComponent<ServicesInitializer>();
        go.SetActive(true);
        ITimeService time = Services.GameTime;
        Assert.IsType<TimeServiceStandard>(time);
        Assert.Equal(1f, time.Speed);

        time.Speed = 2;
        // Pausing twice and then unpausing once must give back the speed set before, so a repeated
        // pause must not lose it.
        time.Pause = true;
        time.Pause = true;
        time.Pause = false;
        Assert.Equal(2f, time.Speed);
        time.Pause = true;
        // A speed set during a pause is kept while Speed and tpf read 0; after unpausing, tpf is 3
        // times the frame's delta time.
        time.Speed = 3;
        Frames(1, 0.05f);
        Assert.Equal((0f, 0f), (time.Speed, time.tpf));
        time.Pause = false;
        Frames(1, 0.05f);
        Assert.Equal(3 * Time.deltaTime, time.tpf);
    }

    [Fact]
    public void NullDebugAndProfilerServices()
    {
        Frames(1);
        // Registering null gives a service whose Speed, tpf and Pause stay 0, 0 and false whatever
        // is set.
        Services.RegisterGameTime(null);
        ITimeService none = Services.GameTime;
        none.Speed = 2;
        Assert.Equal((0f, 0f, false), (none.Speed, none.tpf, none.Pause));

        // The debug wrapper logs speed changes; the test expects a 0 to 0 line and the final speed
        // 4.
        ITimeService debug = TimeServiceDebug.FromTimeService(TimeServiceStandard.FromSpeed(1));
        debug.Pause = true;
        debug.Speed = 4;
        debug.Pause = false;
        Assert.Equal(4f, debug.Speed);
        Assert.Contains("TimeServiceDebug - Speed Set from: 0, to: 0", Log);
        Assert.Contains("TimeServiceDebug - Speed: 4", Log);

        ITimeService profiled = TimeServiceProfiler.FromService("Game", TimeServiceStandard.FromSpeed(2));
        // The first read is discarded so the asserted read is the second call, matching Calls: 2
        // in the log.
        _ = profiled.tpf;
        Assert.Equal(2 * Time.deltaTime, profiled.tpf);
        Assert.Matches("Game - OverallTime: .*ms, Calls: 2,", Log);
        // Ending a mark that was never started throws KeyNotFoundException.
        Assert.Throws<KeyNotFoundException>(() => SimpleProfiler.Instance.MarkEnd("Never"));
    }
}
