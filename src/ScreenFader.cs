/*
 * Fades a black full-screen GUITexture, with its alpha following fadeCurve over duration seconds
 * after each Fade call. The component disables itself when idle, so Update only runs during a
 * fade.
 */
using UnityEngine;

[RequireComponent(typeof(GUITexture))]
public class ScreenFader : MonoBehaviour
{
	// Inspector params:
	public AnimationCurve fadeCurve;
	
	// Private members:
	private GUITexture texture;
	private float t, duration = 1.0f;
	private bool startsFaded = true;
	
	void Start()
	{
		texture = GetComponent<GUITexture>();
		texture.color = new Color(0.0f, 0.0f, 0.0f, startsFaded ? 1.0f : 0.0f);
		texture.enabled = startsFaded;
		enabled = false;
	}
	
	void Update()
	{
		// t runs from 0 to 1; with a duration of 2 seconds, each frame adds half of its deltaTime.
		t += Time.deltaTime / duration;
		float alpha = fadeCurve.Evaluate(t);
		texture.color = new Color(0.0f, 0.0f, 0.0f, alpha);
		if (t >= 1.0f)
		{
			enabled = false;
			// The texture is hidden only when the curve ends at zero alpha.
			texture.enabled = alpha > 0.0f;
		}
	}
	
	public void Fade(float duration)
	{
		this.duration = duration;
		t = 0.0f;
		texture.pixelInset = new Rect(0f, 0f, Screen.width, Screen.height);
		texture.enabled = true;
		enabled = true;
	}
}
