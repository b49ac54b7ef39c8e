/*
 * Spawns the immortals prefab at most once per run by using a static flag, and each spawner then
 * destroys itself.
 */
using UnityEngine;

public class ImmortalSpawner : MonoBehaviour {
	public GameObject immortalsPrefab;

  private static bool immortalsSpawned = false;

  private void Awake()
  {
    if(!immortalsSpawned)
    {
      Instantiate(immortalsPrefab, Vector3.zero, Quaternion.identity);
	    immortalsSpawned = true;
    }
    
    Destroy(gameObject);
  }
}
