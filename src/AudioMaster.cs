/*
 * Plays button-tap sounds using a random clip at a random pitch. Toggles mute by moving the audio
 * mixer between two snapshots over 0.1 seconds.
 */
using UnityEngine;
using UnityEngine.Audio;

public class AudioMaster : MonoBehaviour {

	public AudioSource buttonTapped;
	public AudioClip[] buttonTappedClips;

	public AudioMixerSnapshot unmutedSnapshot;
	public AudioMixerSnapshot mutedSnapshot;

	bool muted = false;

	public float randomPitchAmount = 0.2f;

	void Start()
	{
		unmutedSnapshot.TransitionTo(.1f);
	}

	public void ButtonTapped()
	{
		// The default of 0.2 gives a pitch between 0.8 and 1.2.
		buttonTapped.pitch = Random.Range(1-randomPitchAmount, 1+randomPitchAmount);
		buttonTapped.PlayOneShot(GetRandomClip(buttonTappedClips));
	}

	AudioClip GetRandomClip(AudioClip[] clips)
	{
		// Integer Random.Range excludes its maximum, so the index stays below Length.
		return clips[Random.Range(0, clips.Length)];
	}

	public void ToggleMute()
	{
		muted = !muted;
		
		if(muted)
		{
			mutedSnapshot.TransitionTo(.1f);
		}
		else
		{
			unmutedSnapshot.TransitionTo(.1f);
		}
	}
}
