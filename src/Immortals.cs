using UnityEngine;

/// <summary>
/// La clase Immortals (inmortales) es especial para los objetos que no deben destruirse. 
/// </summary>
public class Immortals : MonoBehaviour {
  static private Immortals instance = null; 
  static public Immortals Instance {
    get{
       return instance;
    }
    private set{
       instance = value;
    }
  }

  private void Awake ()
  {
    // A second instance logs the error and returns, leaving the first one registered.
    if (Instance != null)
    {
	    Debug.LogError("Just one instance of Immortals may exist!");
	    return;
    }
    
    Instance = this;
  }
  
  void OnDestroy ()
  {
    // Clears the static slot so a later instance can register.
    if (Instance == this) Instance = null;
  }

  public void CleanBeforeLevelLoad()
  {
  }
}
