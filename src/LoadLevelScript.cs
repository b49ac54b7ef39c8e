using UnityEngine;

/// <summary>
/// Clase dedicada a cargar niveles, mostrando los fondos estáticos específicos que afecten
/// </summary>
public class LoadLevelScript : MonoBehaviour
{
  public string levelToLoad;

  /// <summary>
  /// Realiza la carga del nivel indicado
  /// </summary>
  public void LoadLevel()
  {
    // levelToLoad must name a scene in the build.
    Application.LoadLevel(levelToLoad);
  }
}
