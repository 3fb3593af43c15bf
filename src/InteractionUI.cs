/*
 * Per-interactable data the Hud reads: dialogue lines, spoon cost, images.
 */
using UnityEngine;

public class InteractionUI : MonoBehaviour
{
  public string[] dialogue;
  public int cost;
  public Texture2D interactionChar;
  public Texture2D interactionBackground;
}
