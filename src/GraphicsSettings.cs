using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Clase dedicada a la gestión de la resolución de pantalla.
/// </summary>
public class GraphicsSettings : MonoBehaviour
{
  private static GraphicsSettings _instance = null;
  
  public static GraphicsSettings GetInstance()
  {
    if (_instance == null)
    {
      // Cached after the first lookup; null, with an error logged, if the scene holds none.
      _instance = FindObjectOfType(typeof(GraphicsSettings)) as GraphicsSettings;
      if(_instance == null)
      {
        Debug.LogError("No GraphicsSettings found!");
      }
    }
    return _instance;
  }

  #region Square Resolutions
  // Límites de la resolución cuadrada
  public int limitSquareW = 1024;
  public int limitSquareH = 768;
  private float epsilon = 0.05f;
  /// <summary>
  /// 4:3 ratio, about 1.333; with epsilon 0.05 any ratio from about 1.283 to 1.383 counts as
  /// square.
  /// </summary>
  private float square = (float)4/3;
  // Resoluciones cuadradas máximas
  private int maxSquareW = -1;
  private int maxSquareH = -1;
  // Medidas de referencia
  private int actualSquareW, actualSquareH;
  // Cálculo de las resoluciones máximas
  private int desktopW, desktopH;
  #endregion

  private void Awake ()
  {
    #region Square Resolutions
    // Calculo la resolución cuadrada máxima que hay
    foreach (Resolution r in Screen.resolutions)
    {
      float ratio = (float)r.width/r.height;
      // Keeps the widest 4:3 mode, e.g. 1600x1200 over 1280x960.
      if(Mathf.Abs(ratio-square) < epsilon && maxSquareW < r.width){
        maxSquareW = r.width;
        maxSquareH = r.height;
      }
    }
    // ancho y alto fijados por la pantalla y por el limite impuesto
    // Sin modo 4:3 en la pantalla, se usa el límite.
    actualSquareW = maxSquareW < 0 ? limitSquareW : Mathf.Min(maxSquareW, limitSquareW);
    actualSquareH = maxSquareH < 0 ? limitSquareH : Mathf.Min(maxSquareH, limitSquareH);
    
    // Desktop size is read once in Awake and reused for fullscreen.
    desktopW = Screen.currentResolution.width;
    desktopH = Screen.currentResolution.height; 
    #endregion
  }

  
  /// <summary>
  /// Aplica la configuración del juego relativa a la anchura y altura de la resolución, según si se esta en pantalla
  /// completa o en modo ventana.
  /// </summary>
  public void ApplySettings()
  {
    if(Settings.Instance.Fullscreen)
    {
      ApplyFullscreenSettings();
    }
    else
    {
      ApplyWindowedSettings();
    }
  }

  private void ApplyFullscreenSettings()
  {
    // Only calls SetResolution when size or mode differ, avoiding needless mode switches.
    if(Screen.width != desktopW || Screen.height != desktopH || !Screen.fullScreen)
    {
      Screen.SetResolution(desktopW, desktopH, true);
    }
  }

  private void ApplyWindowedSettings()
  {
    // Check again on each retry; the loop ends once the window matches.
    if(Screen.width != actualSquareW || Screen.height != actualSquareH || Screen.fullScreen)
    {
      Screen.SetResolution(actualSquareW, actualSquareH, false);
      
      // Every mismatch schedules another check two seconds later, so retries continue until the
      // mode sticks.
      StartCoroutine(CheckWindowMode());
    }
  }
  
  // Algunos monitores están tomando la acción de SetResolution como ignorada.
  // Para evitar esto, comprobamos que el modo Windowed de la resolución seguido, una vez han pasado unos segundos.
  // Empíricamente, se ha observado que con 2 segundos es suficiente.
  private IEnumerator CheckWindowMode()
  {
    yield return new WaitForSeconds(2);
    ApplyWindowedSettings();
  }
}
