/*
 * Base for components that report whether the scene is valid and expose a message.
 */
using UnityEngine;
using UnityEngine.UI;

public abstract class AbstractSceneChecker : MonoBehaviour
{
  public string CheckedMessage { get; protected set; }
  
  public abstract bool IsSceneValid();
}
