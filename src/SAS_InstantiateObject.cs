/*
 * Script action that instantiates a prefab and places it either as a local child of parent or in
 * world space. It then hands the new object to a linked destroy action.
 */
using UnityEngine;

public class SAS_InstantiateObject : Abstract_SAS_ScriptAction {
	
	public GameObject prefab;
	
	public bool spawnAsChildUnderParent = true;
	public Transform parent;

	public SAS_DestroyObject destroyer;
	
	public Vector3 position = Vector3.zero;
	public Vector3 rotation = Vector3.zero;
	public Vector3 scale = Vector3.one;
	
	private Transform inst;
	
	protected override void OnLaunch() {
					
		inst = ((GameObject)Instantiate(prefab)).transform;				
		
		if (spawnAsChildUnderParent) {
			
			if (parent != null) {
				inst.parent = parent;
				inst.localPosition = position;
				inst.localRotation = Quaternion.Euler(rotation);
				inst.localScale = scale;
			} else {
				// The instance is still created, but it stays unparented at the prefab's own
				// placement.
				Debug.LogError("Can not spawn as child under parent and no parent set!");
			}
			
		} else {
			
			// Without reparenting, a set parent only supplies a pose to copy. The root-level
			// instance's local values are its world values.
			if (parent != null) {
				inst.localPosition = parent.position;
				inst.localRotation = parent.rotation;
				inst.localScale = parent.lossyScale;
			} else {
				inst.localPosition = position;
				inst.localRotation = Quaternion.Euler(rotation);
				inst.localScale = scale;	
			}
			
			
		}
		
		// Only the latest instance is recorded, so after several launches the destroyer removes
		// just the last one.
		if (destroyer != null) {
			destroyer.inst = inst.gameObject;
		}
		
		Done();
	}	
}
