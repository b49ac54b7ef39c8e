using UnityEngine;

/// <summary>
/// Lays the active children out in a row centred on this transform, spacing apart. Only x of
/// each child's local position changes.
/// </summary>
public class CenterHorizontalLayout : MonoBehaviour {

	public float spacing = 200f;

	public void UpdateLayout()
	{
		int activeCount = 0;
		for(int i = 0; i < transform.childCount; i++)
			if(transform.GetChild(i).gameObject.activeSelf) activeCount++;

		int index = 0;
		for(int i = 0; i < transform.childCount; i++)
		{
			Transform child = transform.GetChild(i);
			if(!child.gameObject.activeSelf) continue;
			Vector3 position = child.localPosition;
			position.x = (index - (activeCount - 1) / 2f) * spacing;
			child.localPosition = position;
			index++;
		}
	}
}
