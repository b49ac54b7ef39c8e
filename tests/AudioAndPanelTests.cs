using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

public class AudioAndPanelTests : SceneTest
{
    [Fact]
    public void SoundButtonsPlayRandomClipsAndToggleMute()
    {
        GameObject ui = Obj("UI");
        AudioMaster master = Obj("Audio", ui).AddComponent<AudioMaster>();
        master.buttonTapped = master.gameObject.AddComponent<AudioSource>();
        master.buttonTappedClips = new[] { new AudioClip(), new AudioClip() };
        master.unmutedSnapshot = new AudioMixerSnapshot();
        master.mutedSnapshot = new AudioMixerSnapshot();
        ToggleSoundButton button = Obj("Sound", ui).AddComponent<ToggleSoundButton>();
        button.bck = Obj("Bck", button.gameObject).AddComponent<Image>();
        button.icon = Obj("Icon", button.gameObject).AddComponent<Image>();
        button.iconColor_off = Color.white;
        // The muted snapshot is made current before activation, so the assertion after the first
        // frame shows the master itself switched to unmuted rather than relying on a leftover
        // value.
        master.mutedSnapshot.TransitionTo(0);
        ui.SetActive(true);
        Frames(1);
        Assert.Same(master.unmutedSnapshot, AudioMixerSnapshot.current);

        var played = new HashSet<AudioClip>();
        var pitches = new List<float>();
        // With 300 taps, the chance of only one of two clips appearing is negligible. The pitch
        // bounds then show the random pitch spreads from about 0.8 to about 1.2.
        for (int i = 0; i < 300; i++)
        {
            master.ButtonTapped();
            played.Add(master.buttonTapped.lastOneShot);
            pitches.Add(master.buttonTapped.pitch);
        }
        Assert.Equal(2, played.Count);
        Assert.InRange(pitches.Min(), 0.8f, 0.85f);
        Assert.InRange(pitches.Max(), 1.15f, 1.2f);

        master.ToggleMute();
        button.Toggle();
        Assert.Same(master.mutedSnapshot, AudioMixerSnapshot.current);
        // Muted means a red background with the icon in iconColor_off, which was set to white
        // above.
        Assert.Equal((Color.red, Color.white), (button.bck.color, button.icon.color));
        master.ToggleMute();
        button.Toggle();
        Assert.Same(master.unmutedSnapshot, AudioMixerSnapshot.current);
        Assert.Equal((Color.green, Color.green), (button.bck.color, button.icon.color));
    }

    [Fact]
    public void PanelShowsAtOnceAndHidesAfterItsAnimation()
    {
        GameObject ui = Obj("UI");
        TogglePanel toggle = Obj("Toggle", ui).AddComponent<TogglePanel>();
        toggle.panel = Obj("Panel", ui);
        toggle.panel.SetActive(false);
        toggle.panelAnimator = toggle.panel.AddComponent<Animator>();
        toggle.toggleID = "Open";
        ui.SetActive(true);

        toggle.Toggle();
        Assert.True(toggle.panel.activeSelf);
        Assert.True(toggle.panelAnimator.GetBool("Open"));
        toggle.Toggle();
        Assert.False(toggle.panelAnimator.GetBool("Open"));
        // The panel is still shown after the first 0.15 step and hidden after the second, so the
        // hide waits roughly 0.15 to 0.3 of frame time.
        Frames(1, 0.15f);
        Assert.True(toggle.panel.activeSelf);
        Frames(1, 0.15f);
        Assert.False(toggle.panel.activeSelf);
        toggle.Toggle();
        Assert.True(toggle.panel.activeSelf);
        // Hiding and at once reopening must not let the pending hide deactivate the reopened panel
        // three frames later.
        toggle.Toggle();
        toggle.Toggle();
        Frames(3);
        Assert.True(toggle.panel.activeSelf);
    }
}
