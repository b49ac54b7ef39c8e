using UnityEngine;
using System.Collections;

public class TogglePanel : MonoBehaviour {

	public GameObject panel;

	public Animator panelAnimator;

	/// <summary>
	/// The name of the animator bool parameter that drives the panel.
	/// </summary>
	public string toggleID;

	bool toggled = false;

	public void Toggle()
	{
		toggled = !toggled;
		if(toggled)
		{
			AnimateShow();
		}
		else
		{
			AnimateHide();
		}
	}

	void AnimateShow()
	{
		// The panel is activated before the animator is set, since an inactive object's Animator
		// does not run. A hide still waiting is stopped so it cannot deactivate the shown panel.
		StopAllCoroutines();
		panel.SetActive(true);
		panelAnimator.SetBool(toggleID, true);
	}

	void AnimateHide()
	{
		StartCoroutine(AnimateHideCoroutine());
	}

	IEnumerator AnimateHideCoroutine()
	{
		panelAnimator.SetBool(toggleID, false);
		// Waits 0.2s so the hide animation can play before the panel is deactivated.
		yield return new WaitForSeconds(.2f);
		panel.SetActive(false);
	}
}
