using UnityEngine;
using System.Collections;

/// <summary>
/// Nos hemos visto obligados a crear esta clase para permitir establecer correctamente y de forma estable la resolución del juego.
/// </summary>
public class GraphicsSettingsInitializer : MonoBehaviour {
	
	void Start ()
	{
	  StartCoroutine(InitCoroutine());
	}

  // Debido a que Screen.SetResolution necesita de un Update para poder ejecutarse, sin rastro de explicación en sus manuales de usuario, 
  // hemos encontrado la necesidad de crear esta clase.
	private IEnumerator InitCoroutine()
	{
		// Waits one frame so ApplySettings runs after the first Update.
		yield return 0;
		
		GraphicsSettings.GetInstance().ApplySettings();
	}
}
