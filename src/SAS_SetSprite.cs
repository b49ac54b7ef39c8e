/*
 * Script action that assigns spriteToSet to the given SpriteRenderer and then finishes at once.
 */
using UnityEngine;

public class SAS_SetSprite : Abstract_SAS_ScriptAction {
	
	public SpriteRenderer spriteRenderer;
	public Sprite spriteToSet;
	
	protected override void OnLaunch() {
		
		spriteRenderer.sprite = spriteToSet;
		Done();
	}	
}
