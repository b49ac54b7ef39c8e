/*
 * Keeps a single scene-wide instance that turns a test id into TestData and hands it to the
 * controller.
 */
using UnityEngine;
using GoogleFu;

public class TestManager : MonoBehaviour {

	public TestController TestController;

	private static TestManager instance = null;
	public static TestManager Instance
	{
		get
		{
			return instance;
		}
		private set
		{
			instance = value;
		}
	}

	void Awake()
	{
		// A second instance logs an error and leaves the first one in place.
		if(Instance == null)
	        Instance = this;
	    else
	    	Debug.LogError("Just one instance of Singleton may exist!");
	}

	void OnDestroy()
	{
		if (Instance == this) Instance = null;
	}

	public void StartTest(GoogleFu.Tests.rowIds testID)
	{
		this.TestController.StartTest(TestData.FromTestID(testID));
	}


}
