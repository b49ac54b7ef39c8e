/*
 * Launches script actions on NGUI click and hover messages, and ignores hover for half a second
 * after a click. A click sets a flag whose setter starts a reset coroutine. Hover checks run one
 * frame late, so a click in the same frame sets the flag first.
 */
using UnityEngine;
using System.Collections;

public class SAS_Trigger_NGUI_Button : MonoBehaviour {
	
	public Abstract_SAS_ScriptAction onClickAction;
	public Abstract_SAS_ScriptAction onHoverAction;
	
	public string onClickSoundName = string.Empty;
	public string onHoverSoundName = string.Empty;
	
	private bool recentlyTapped = false;
	
	private bool RecentlyTapped {
		get {
			return recentlyTapped;
		}
		set {
			recentlyTapped = value;
			
			if (recentlyTapped) {
				// A coroutine can't start on an inactive object, so the flag is cleared at once
				// instead.
				if (gameObject.activeInHierarchy) {
					StartCoroutine(ResetRecentlyTapped());
				} else {
					recentlyTapped = false;	
				}
			}
		}
	}
	
	// Deactivation stops the reset coroutine, so the flag is cleared here.
	void OnDisable() {
		recentlyTapped = false;
	}

	private IEnumerator ResetRecentlyTapped() {
		yield return new WaitForSeconds(0.5f);
		RecentlyTapped = false;
	}	

	void OnHover(bool isOver) {
		
		StartCoroutine(OnHoverCoroutine(isOver));
	}
	
	private IEnumerator OnHoverCoroutine(bool isOver) {
		yield return null;
		
		// enabled is read after the one-frame delay, so disabling the component in between cancels
		// the hover action.
		if (enabled && isOver && !RecentlyTapped && onHoverAction != null) {
			
			onHoverAction.Launch();
		}
	}
	
	void OnClick() {
		
		if (enabled) {
		
			RecentlyTapped = true;
			
			if (onClickAction != null) {
				
				onClickAction.Launch();
			}
		}
	}	
}
