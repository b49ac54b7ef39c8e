/*
 * Ease clamps the ratio at both ends and otherwise blends from and to by a factor that Evaluate
 * picks by ease type. The Back and Elastic constants shape the overshoot and the oscillation, and
 * OutBounce also builds the in and in-out bounce eases.
 */
using System;

/// <summary>
/// The standard easing functions, one for each EaserEase.
/// </summary>
public static class Easer
{
	private const double Back = 1.70158;
	private const double BackInOut = Back * 1.525;
	private const double Elastic = (2 * Math.PI) / 3;
	private const double ElasticInOut = (2 * Math.PI) / 4.5;

	/// <summary>
	/// Eases from from to to; the ends are returned as they are, so ratio 0 gives from and 1 gives to.
	/// </summary>
	public static float Ease (EaserEase ease, float from, float to, float ratio) {
		// The clamps make the ends exact. This matters for the elastic formulas, which are
		// slightly off 0 and 1 at x = 0 and x = 1.
		if (ratio <= 0) {
			return from;
		}
		if (ratio >= 1) {
			return to;
		}
		// For example, InCubic from 0 to 10 at ratio 0.5 gives 0.125, so the result is 1.25.
		return (float)(from + (to - from) * Evaluate (ease, ratio));
	}

	private static double Evaluate (EaserEase ease, double x) {
		switch (ease) {
		case EaserEase.InSine:
			return 1 - Math.Cos (x * Math.PI / 2);
		case EaserEase.OutSine:
			return Math.Sin (x * Math.PI / 2);
		case EaserEase.InOutSine:
			return -(Math.Cos (Math.PI * x) - 1) / 2;
		case EaserEase.InBack:
			return (Back + 1) * x * x * x - Back * x * x;
		case EaserEase.OutBack:
			return 1 + (Back + 1) * Math.Pow (x - 1, 3) + Back * Math.Pow (x - 1, 2);
		case EaserEase.InOutBack:
			// In-out eases run the in curve over the first half and the mirrored out curve over
			// the second, each scaled to half height.
			return x < 0.5
				? (Math.Pow (2 * x, 2) * ((BackInOut + 1) * 2 * x - BackInOut)) / 2
				: (Math.Pow (2 * x - 2, 2) * ((BackInOut + 1) * (2 * x - 2) + BackInOut) + 2) / 2;
		case EaserEase.InCubic:
			return x * x * x;
		case EaserEase.OutCubic:
			return 1 - Math.Pow (1 - x, 3);
		case EaserEase.InOutCubic:
			return x < 0.5 ? 4 * x * x * x : 1 - Math.Pow (-2 * x + 2, 3) / 2;
		case EaserEase.InElastic:
			return -Math.Pow (2, 10 * x - 10) * Math.Sin ((10 * x - 10.75) * Elastic);
		case EaserEase.OutElastic:
			return Math.Pow (2, -10 * x) * Math.Sin ((10 * x - 0.75) * Elastic) + 1;
		case EaserEase.InOutElastic:
			return x < 0.5
				? -(Math.Pow (2, 20 * x - 10) * Math.Sin ((20 * x - 11.125) * ElasticInOut)) / 2
				: (Math.Pow (2, -20 * x + 10) * Math.Sin ((20 * x - 11.125) * ElasticInOut)) / 2 + 1;
		case EaserEase.InBounce:
			return 1 - OutBounce (1 - x);
		case EaserEase.OutBounce:
			return OutBounce (x);
		default:
			// Any ease not listed above gets the in-out bounce.
			return x < 0.5 ? (1 - OutBounce (1 - 2 * x)) / 2 : (1 + OutBounce (2 * x - 1)) / 2;
		}
	}

	private static double OutBounce (double x) {
		const double n1 = 7.5625;
		const double d1 = 2.75;

		// Four parabolic arcs of one curvature, each peaking at 1 or just below; for example, x =
		// 1 falls in the last arc and gives exactly 1.
		if (x < 1 / d1) {
			return n1 * x * x;
		} else if (x < 2 / d1) {
			x -= 1.5 / d1;
			return n1 * x * x + 0.75;
		} else if (x < 2.5 / d1) {
			x -= 2.25 / d1;
			return n1 * x * x + 0.9375;
		} else {
			x -= 2.625 / d1;
			return n1 * x * x + 0.984375;
		}
	}
}
