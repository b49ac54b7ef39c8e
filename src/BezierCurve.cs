using UnityEngine;

/// <summary>
/// A Bézier curve whose control points are the positions of its point transforms.
/// </summary>
public class BezierCurve : AbstractBCurve {

	public Transform[] points;

	public override Transform P0 {
		get { return points[0]; }
	}

	public override Transform P_Last {
		get { return points[points.Length - 1]; }
	}

	/// <summary>
	/// De Casteljau: blends neighbouring points at t until one point is left.
	/// </summary>
	public override Vector3 GetCurvePoint (float t) {
		Vector3[] blended = new Vector3[points.Length];
		for (int i = 0; i < points.Length; i++) {
			blended[i] = points[i].position;
		}

		for (int count = points.Length - 1; count > 0; count--) {
			for (int i = 0; i < count; i++) {
				blended[i] = blended[i] + (blended[i + 1] - blended[i]) * t;
			}
		}
		return blended[0];
	}
}
