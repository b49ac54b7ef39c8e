/*
 * Checks user settings and display mode choice. Settings registers itself as Instance and starts
 * with default volumes and flags, and a later Settings reads back what an earlier one saved.
 * GraphicsScene builds a GraphicsSettings and its initializer over a made-up list of display
 * modes. Windowed play is expected to use 1024 by 768, even when only a wide mode exists, and to
 * reapply it for a while when the window size drifts. Fullscreen takes the desktop size and
 * creates a Settings that survives a level load.
 */
using UnityEngine;
using Xunit;

public class SettingsTests : SceneTest
{
    [Fact]
    public void SettingsLoadDefaultsAndReadBackWhatWasSaved()
    {
        GameObject scene = Obj("Scene");
        Settings settings = Obj("Settings", scene).AddComponent<Settings>();
        scene.SetActive(true);
        Assert.Same(settings, Settings.Instance);
        Assert.Equal((0.5f, 0.7f, true, true), (settings.MusicVolume, settings.SoundVolume, settings.Fullscreen, settings.ShowTutorial));

        settings.MusicVolume = 0.2f;
        settings.SoundVolume = 0;
        settings.Fullscreen = false;
        settings.ShowTutorial = false;
        settings.Save();
        // Fresh is added under an already active scene, so it wakes at once and loads the values
        // saved just before.
        Settings fresh = Obj("Fresh", scene).AddComponent<Settings>();
        Assert.Equal((0.2f, 0f, false, false), (fresh.MusicVolume, fresh.SoundVolume, fresh.Fullscreen, fresh.ShowTutorial));
    }

    private static GameObject GraphicsScene()
    {
        // There are three 4:3 modes, and windowed play is expected to pick 1024 by 768, not the
        // largest.
        Screen.resolutions = new[] { Mode(800, 600), Mode(1024, 768), Mode(1280, 960) };
        GameObject scene = Obj("Scene");
        // The initializer sits on the same object as GraphicsSettings.
        Obj("Graphics", scene).AddComponent<GraphicsSettings>().gameObject.AddComponent<GraphicsSettingsInitializer>();
        return scene;
    }

    private static Resolution Mode(int w, int h) => new Resolution { width = w, height = h };

    [Fact]
    public void WindowedTakesTheLimitedFourThirdsModeAndRetriesUntilItSticks()
    {
        GameObject scene = GraphicsScene();
        Obj("Settings", scene).AddComponent<Settings>();
        Screen.SetResolution(1920, 1080, true);
        scene.SetActive(true);
        Settings.Instance.Fullscreen = false;
        // The change lands one frame late: after one frame the width is still the fullscreen 1920;
        // after the second it is 1024 by 768, windowed.
        Frames(1);
        Assert.Equal(1920, Screen.width);
        Frames(1);
        Assert.Equal((1024, 768, false), (Screen.width, Screen.height, Screen.fullScreen));

        // Forcing the width back to 1920 simulates the mode not sticking: one second later it is
        // unchanged, and a second later 1024 is restored.
        Screen.width = 1920;
        Frames(1, 1f);
        Assert.Equal(1920, Screen.width);
        Frames(1, 1f);
        Assert.Equal(1024, Screen.width);
        // After two more seconds another drift to 1920 is left in place for three seconds, so the
        // rechecking has ended by then.
        Frames(2, 1f);
        Screen.width = 1920;
        Frames(3, 1f);
        Assert.Equal(1920, Screen.width);

        // A display with no 4:3 mode gets the limit.
        Object.Destroy(GraphicsSettings.GetInstance().gameObject);
        GameObject wide = GraphicsScene();
        Screen.resolutions = new[] { Mode(1920, 1080) };
        wide.SetActive(true);
        Frames(2);
        // The first scene, whose Settings was switched to windowed, is still loaded, which is why
        // this result is windowed.
        Assert.Equal((1024, 768, false), (Screen.width, Screen.height, Screen.fullScreen));
    }

    [Fact]
    public void FullscreenTakesTheDesktopSizeWithACreatedSettings()
    {
        // No Settings is built in this scene; the one that appears has the default Fullscreen
        // true, so the 1600 by 900 desktop size is used.
        Screen.currentResolution = Mode(1600, 900);
        GameObject scene = GraphicsScene();
        scene.SetActive(true);
        Frames(2);
        Assert.Equal((1600, 900, true), (Screen.width, Screen.height, Screen.fullScreen));
        Settings created = Settings.Instance;
        // The created Settings must survive a level load and stay the Instance.
        Application.LoadLevel("Next");
        Frames(1);
        Assert.Same(created, Settings.Instance);
    }
}
