using UnityEngine;

/// <summary>
/// Base for curve components that a MoveOnBCurve can follow.
/// </summary>
public abstract class AbstractBCurve : MonoBehaviour, IBCurve {

	public abstract Vector3 GetCurvePoint (float t);

	public abstract Transform P0 { get; }

	public abstract Transform P_Last { get; }
}
