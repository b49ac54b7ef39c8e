/*
 * Script action that sets a named Animator bool parameter and then finishes at once.
 */
using UnityEngine;

public class SAS_Mecanim_SetBool : Abstract_SAS_ScriptAction {

	public Animator animator;
	public string boolName;
	public bool value;

	protected override void OnLaunch() {
		
		animator.SetBool(boolName, value);
		
		Done();
	}
}
