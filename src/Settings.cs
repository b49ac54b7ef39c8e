using UnityEngine;

/// <summary>
/// Script dedicado a la carga/almacenado de las opciones de configuración de Ingame.
/// </summary>
public class Settings : MonoBehaviour
{
  private static Settings _instance = null;

  /// <summary>
  /// Devuelve la instancia de Settings, siempre y cuando esté asignada a algún gameObject de la escena en ejecución.
  ///
  /// Si no hay ningún Settings, intenta crearse.
  /// Si hay más de 1, sólo lanza un mensaje de error.
  /// </summary>
  public static Settings Instance
  {
    get
    {
      
      if (_instance == null)
      {
        // Looks in the scene first; only if none is found is a new persistent one created.
        _instance = FindObjectOfType(typeof(Settings)) as Settings;
    
        if (_instance == null)
        {
          // The error is only logged in edit mode, yet an object is still created.
          if (Application.isEditor && !Application.isPlaying)
          {
            Debug.LogError("Could not locate a Settings object. You have to have exactly one Settings in the scene.");
          }
          
          // The new object gets DontDestroyOnLoad so it survives scene changes; its Awake runs
          // Load.
          GameObject settings = new GameObject();

          settings.name = "Settings";
          settings.AddComponent(typeof(DontDestroyOnLoad));
          _instance = settings.AddComponent(typeof(Settings)) as Settings;
        }
      }
      
      return _instance;
    }
  }
  
  private readonly string musicKey = "musicVolume";
  private readonly string soundKey = "soundVolume";
  private readonly string fullscreenKey = "fullscreen";
  private readonly string showTutorialKey = "showTutorial";

  /// <summary>
  /// These initial values are overwritten by Load in Awake.
  /// </summary>
  private float musicVolume = 1;
  private float soundVolume = 1;
  private bool fullscreen = true;
  private bool showTutorial = true;

  public float MusicVolume
  {
    get
    {
      return musicVolume;
    }
    set
    {
      musicVolume = value;
    }
  }

  public float SoundVolume
  {
    get
    {
       return soundVolume;
    }
    set
    {
      soundVolume = value;
    }
  }

  public bool Fullscreen
  {
    get
    {
      return fullscreen;
    }
    set
    {
       fullscreen = value;
    }
  }

  public bool ShowTutorial
  {
    get
    {
      return showTutorial;
    }
    set
    {
      showTutorial = value;
    }
  }

  private void Awake ()
  {
    Load();
  }
  
  public void Save()
  {
    // Values go to PlayerPrefs; the shown code never calls PlayerPrefs.Save.
    PlayerPrefs.SetFloat(musicKey, MusicVolume);
    PlayerPrefs.SetFloat(soundKey, SoundVolume);
    PlayerPrefs.SetInt(fullscreenKey, Fullscreen ? 1 : 0);
    PlayerPrefs.SetInt(showTutorialKey,ShowTutorial ? 1 : 0);
  }

  public void Load()
  {
    // Missing keys fall back to 0.5 music, 0.7 sound, fullscreen on and tutorial shown.
    MusicVolume = PlayerPrefs.HasKey(musicKey) ? PlayerPrefs.GetFloat(musicKey) : 0.5f;

    SoundVolume = PlayerPrefs.HasKey(soundKey) ? PlayerPrefs.GetFloat(soundKey) : 0.7f;
    
    // Por defecto se ejecutará en fullscreen
    Fullscreen = PlayerPrefs.HasKey(fullscreenKey) ? (PlayerPrefs.GetInt(fullscreenKey) == 1) : true;
    
    ShowTutorial = PlayerPrefs.HasKey(showTutorialKey) ? (PlayerPrefs.GetInt(showTutorialKey) == 1): true;
  }
}
