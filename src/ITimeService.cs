/*
 * Declares a time service exposing tpf, a settable speed and a pause flag.
 */
using UnityEngine;

public interface ITimeService
{	
	float tpf { get; }	
	float Speed { get; set; }	
	bool Pause { get; set; }	
}
