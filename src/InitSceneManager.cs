using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class InitSceneManager : MonoBehaviour
{
  public string nextSceneName = "Splash";
  
	private IEnumerator Start()
	{
    yield return new WaitForSeconds(0.1f);
    // The 0.1-second wait defers loading the scene named in nextSceneName, which is "Splash" by
    // default.
    Application.LoadLevel(nextSceneName);
  }
}
