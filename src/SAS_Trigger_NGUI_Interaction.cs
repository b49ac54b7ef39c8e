/*
 * Launches its script action when the NGUI message that matches the chosen trigger arrives, as
 * long as the component is enabled.
 */
using UnityEngine;

/*
 * Controls events, which trigger ScriptActionSystem actions
 */
public class SAS_Trigger_NGUI_Interaction : Abstract_SAS_Trigger {
	
	public enum Trigger {
		OnClick, OnMouseOver, OnMouseOut, OnPress, OnRelease, OnDoubleClick,
	}
	
	public Trigger trigger;
	
	private void OnHover(bool isOver) {
		if (enabled) {
			// OnHover carries both edges: true serves OnMouseOver and false serves OnMouseOut.
			if ((isOver && trigger == Trigger.OnMouseOver) || (!isOver && trigger == Trigger.OnMouseOut)) {
				TriggerAction();
			}
		}
	}
	
	private void OnPress(bool isPressed) {
		if (enabled) {
			// In the same way, OnPress with false is the release, which is matched to OnRelease.
			if ((isPressed && trigger == Trigger.OnPress) || (!isPressed && trigger == Trigger.OnRelease)) {
				TriggerAction();
			}
		}
	}
	
	private void OnClick() {
		if (enabled && trigger == Trigger.OnClick) {
			TriggerAction();
		}
	}
	
	private void OnDoubleClick() {
		if (enabled && trigger == Trigger.OnDoubleClick) {
			TriggerAction();
		}
	}
}
