using UnityEngine;

/// <summary>
/// Unity serializes enums as integers, so adding members mid-list changes stored selections.
/// </summary>
public enum EaserEase
{
	// sine
	InSine,
	OutSine,
	InOutSine,
	// back
	InBack,
	OutBack,
	InOutBack,
	// cubic
	InCubic,
	OutCubic,
	InOutCubic,
	// Elastic
	InElastic,
	OutElastic,
	InOutElastic,
	// bounce
	InBounce,
	OutBounce,
	InOutBounce
}
