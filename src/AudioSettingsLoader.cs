/*
 * Waits 0.1 seconds after the component starts, then refreshes the audio volume.
 */
using System.Collections;
using UnityEngine;

public class AudioSettingsLoader : MonoBehaviour
{
  public static void RefreshAudioVolume()
  {
  }

	private IEnumerator Start()
	{
    yield return new WaitForSeconds(0.1f);
		RefreshAudioVolume();
	}
}
