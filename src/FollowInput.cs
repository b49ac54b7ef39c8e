/*
 * Each frame, moves this object to the world point under the mouse in the editor or under the
 * first touch.
 */
using UnityEngine;

public class FollowInput : MonoBehaviour
{
  public Camera cam;
  private Transform myTr;

  private void Start()
  {
    myTr = transform;
  }

  private void Update()
  {
    Vector2 touchP = Vector2.zero;
    
    if (Application.isEditor)
    {
      touchP = new Vector2(Input.mousePosition.x, Input.mousePosition.y);
    }
    
    // A touch overrides the mouse, and with neither the screen origin is used.
    if (Input.touchCount > 0)
    {
        touchP = Input.GetTouch(0).position;
    }
    
    // The near clip plane distance keeps the point just in front of the camera.
    myTr.position = cam.ScreenToWorldPoint(new Vector3(touchP.x, touchP.y,  cam.nearClipPlane));
  }
}
