/*
 * Keeps the attached GameObject alive across scene loads, starting in Awake.
 */
using UnityEngine;

public class DontDestroyOnLoad : MonoBehaviour
{
  private void Awake()
  {
    DontDestroyOnLoad(gameObject);
  }
}
