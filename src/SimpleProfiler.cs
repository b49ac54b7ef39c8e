/*
 * Adds up named wall-clock timings between MarkStart and MarkEnd pairs and logs totals, call
 * counts and averages in milliseconds. The instance is created lazily, on a GameObject that
 * survives scene loads, the first time Instance is read.
 */
using UnityEngine;
using System.Collections.Generic;

public class SimpleProfiler : MonoBehaviour {

	private static SimpleProfiler instance;
	
	public static SimpleProfiler Instance {
		
		get {
			
			if (instance == null) {
								
				GameObject go = new GameObject("SimpleProfiler");
				instance = go.AddComponent<SimpleProfiler>();

				DontDestroyOnLoad(go);
			}
			
			return instance;
		}
	}
	
	
	private Dictionary<string, float> times = new Dictionary<string, float>();
	private Dictionary<string, float> startTimes = new Dictionary<string, float>();
	private Dictionary<string, int> callTimes = new Dictionary<string, int>();
	
	public void MarkStart(string name) {
		
		float currTime = Time.realtimeSinceStartup;
		
		// Only the latest start is kept, so a second MarkStart before MarkEnd restarts that
		// measurement.
		if (!startTimes.ContainsKey(name)) {
			
			startTimes.Add(name, 0.0f);
		}
		
		startTimes[name] = currTime;
	}
	
	public void MarkEnd(string name) {
		
		float currTime = Time.realtimeSinceStartup;
		
		// MarkEnd needs an earlier MarkStart for the same name, because otherwise this lookup
		// throws.
		float startTime = startTimes[name];
		
		if (!times.ContainsKey(name)) {
			
			times.Add(name, 0.0f);	
		}
		
		times[name] += currTime - startTime;
			
		if (!callTimes.ContainsKey(name)) {
			
			callTimes.Add(name, 0);	
		}
		
		callTimes[name]++;
	} 
	
	public void Print() {

		foreach (string key in times.Keys) {
			float time = times[key];
			int calls = callTimes[key];
			
			// For example, 0.02 s over 4 calls prints 20ms overall and an average of 5ms.
			Debug.Log(key + " - OverallTime: " + (time * 1000.0f) + "ms, Calls: " + calls + ", Average: " + (1000.0f * (time / calls)) + "ms");
		}
	}
	
}
