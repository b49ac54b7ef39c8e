/*
 * Flips an on/off flag that starts on. On each toggle it paints the background and icon with the
 * matching on or off colors.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleSoundButton : MonoBehaviour {

	public Image bck;
	public Image icon;

	public Color bckColor_on = Color.green;
	public Color bckColor_off = Color.red;

	public Color iconColor_on = Color.green;
	public Color iconColor_off = Color.red;

	bool toggled = true;

	public void Toggle()
	{
		toggled = !toggled;

		if(toggled)
		{
			bck.color = bckColor_on;
			icon.color = iconColor_on;
		}
		else
		{
			bck.color = bckColor_off;
			icon.color = iconColor_off;
		}
	}

}
