/*
 * Moves a collider tagged Player to the point transform's position on entry.
 */
using UnityEngine;

public class WarpTo : MonoBehaviour
{
  public Transform point;

  void OnTriggerEnter(Collider other)
  {
    if(other.tag == "Player")
    {
      other.GetComponent<Transform>().position = point.position;
    }
  }
}
