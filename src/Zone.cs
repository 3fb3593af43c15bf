using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Zone : MonoBehaviour
{
  public int height = 41;
  public int distance = -26;
  public Vector3 point;
  public Vector3 offset;

  Camera main;

    // Awake is called first
    void Awake()
    {
      // The camera spot is fixed once here. A zone at (10,0,5) with zero offset gives (10,41,-21).
      // Moving the zone later doesn't update it.
      main = Camera.main;

      //Camerapoint is where the camera should be
      point = this.transform.position;

      //Add offset
      point += offset;
      //Add height on yAxis
      point.y += height;
      //Add distance on zAxs
      point.z += distance;
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            //Debug to make sure the player is entering the trigger zone
            Debug.Log(gameObject.name);

            // The camera snaps straight to the point with no smoothing.
            main.transform.position = point;
        }
    }

    void SetCameraPosition()
    {

    }

    private IEnumerator LerpCamera()
    {
      yield return new WaitForSeconds(0);
    }
}
