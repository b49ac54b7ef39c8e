/*
 * Script action that cross-fades the legacy Animation to its clip with the set wrap mode and
 * speed. It finishes without waiting for playback.
 */
using UnityEngine;

public class SAS_FireAnimation : Abstract_SAS_ScriptAction {
	
	public Animation anim;
	public AnimationClip clip;
	public WrapMode wrapMode = WrapMode.Loop;
	public float animSpeed = 1.0f;
	public float crossFadeLength = 0.3f;
	
	protected override void OnLaunch() {
		
		anim.clip = clip;
		anim.wrapMode = wrapMode;
		anim[clip.name].speed = animSpeed;
		
		anim.CrossFade(clip.name, crossFadeLength);
		
		Done();
	}
}
