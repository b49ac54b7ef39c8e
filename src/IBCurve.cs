/*
 * Declares a curve sampled by parameter t, plus its end transforms.
 */
using UnityEngine;

public interface IBCurve 
{
    Vector3 GetCurvePoint(float t);
    Transform P0 { get; }
    Transform P_Last { get; }
}
