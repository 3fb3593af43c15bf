/*
 * Keeps a spoon count between 1 and numSpoons and draws it as a row of icons beside a portrait
 * chosen by the count. It plays dialogue from the InteractionUI that Movement places in
 * interactionScript while the player is in range. Start letterboxes or pillarboxes the camera
 * once, Update handles E, the refill timer and clamping, and OnGUI draws it all and applies the
 * cost after the last line.
 */
using UnityEngine.UI;
using UnityEngine;

public class Hud : MonoBehaviour
{
  public int numSpoons = 13;
  public int items = 5;

  public Texture2D[] portrait;
  public Texture2D[] spoonsIcons;
  public Texture2D[] profile;
  public int charIndex;
  public GUIStyle uiTray;

  public InteractionUI interactionScript;
  public string[] interactionDialogue;
  public int dialogueIndex;
  public int thisCost;

    float x, y;
    public int currentNumSpoons;
    float timer;

    public bool interacting;

    void Start()
    {
        currentNumSpoons = numSpoons;

        // Width over height: for 1920 by 1080, windowaspect 1.778 gives scaleheight 1.455, so the
        // pillarbox branch sets width 0.6875 centred at x 0.156.
        float targetaspect = 1.2222222f;

        float windowaspect = (float)Screen.width / (float)Screen.height;

        float scaleheight = windowaspect / targetaspect;

// get our camera component. 
Camera camera = GetComponent<Camera>();

// if scaled height is less than current height, add letterbox
if (scaleheight < 1.0f)
{
    Rect rect = camera.rect;

    rect.width = 1.0f;
    rect.height = scaleheight;
    rect.x = 0;
    rect.y = (1.0f - scaleheight) / 2.0f;

    camera.rect = rect;
}
else // add pillarbox
{
    float scalewidth = 1.0f / scaleheight;

    Rect rect = camera.rect;

    rect.width = scalewidth;
    rect.height = 1.0f;
    rect.x = (1.0f - scalewidth) / 2.0f;
    rect.y = 0;

    camera.rect = rect;
}

    }

    void Update()
    {
        // Integer division splits the screen into a 9 by 11 grid, and every GUI rect below is
        // given in these cell units.
        x = Screen.width/9;
        y = Screen.height/11;

        // Integer division picks the portrait: 13 spoons gives 5, 3 gives 0, and 1 gives -1, which
        // is clamped to 0.
        charIndex = currentNumSpoons/2 - 1;
        charIndex = Mathf.Clamp(charIndex, 0, 5);

        if (Input.GetKeyDown(KeyCode.E))
        {
          // E moves a talk on to its next line. Otherwise it only starts an interaction, from its
          // first line, with more than one spoon and an interactable in range. A non-positive cost
          // is charged once, here.
          if(interacting)
          {
            dialogueIndex++;
          }
          else if(currentNumSpoons >1 && interactionScript != null)
          {
            interacting = true;
            dialogueIndex = 0;
            timer = 0f;
            if(interactionScript.cost <= 0)
            {
              currentNumSpoons += thisCost;
            }
          }
        }

        // While an interaction with a positive cost runs below 13 spoons, one spoon is regained
        // per second.
        if(interacting && currentNumSpoons < 13 && thisCost > 0)
        {
          timer += Time.deltaTime;
          if(timer > 1.0f)
          {
            currentNumSpoons += 1;
            timer = 0;
          }
        }

        // Keeps the count at 1 or more and at most numSpoons after every change above.
        if(currentNumSpoons < 1)
        {
          currentNumSpoons = 1;
        }
        if(currentNumSpoons >= numSpoons)
        {
          currentNumSpoons = numSpoons;
        }
    }

    void OnGUI()
    {

        GUI.Box(new Rect(0f,9f*y,Screen.width,Screen.height - 2*y), "", uiTray);
        GUI.Box(new Rect(0.15f*x,0.15f*y + 9f*y,1.7f*x,1.7f*y), "", uiTray);

        GUI.DrawTexture(new Rect(0.25f*x,0.25f*y + 9f*y,1.5f*x,1.5f*y), portrait[charIndex]);

        // Empty icons fill every slot, then filled icons overdraw the first currentNumSpoons
        // slots.
        for(int i = 0; i < numSpoons; i++)
        {
          GUI.DrawTexture(new Rect((0.53f*i + 2)*x,9.25f*y,0.5f*x,1*y), spoonsIcons[0]);
        }

        for(int i = 0; i < currentNumSpoons; i++)
        {
          GUI.DrawTexture(new Rect((0.53f*i + 2)*x,9.25f*y,0.5f*x,1*y), spoonsIcons[1]);
        }

        if(interacting)
        {
          if(interactionScript.interactionBackground != null)
          {
            GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), interactionScript.interactionBackground);
          }

          GUI.DrawTexture(new Rect(Screen.width - 3*x,3*y,2.5f*x,4*y), profile[charIndex]);

          if(interactionScript.interactionChar != null)
          {
            GUI.DrawTexture(new Rect(0.5f*x,3*y,3*x,4*y), interactionScript.interactionChar);
          }

          // Past the last line, the cost is added on each OnGUI call while the total stays above
          // zero: 5 spoons with cost -2 become 3, then 1, then the interaction ends.
          if(dialogueIndex >= interactionDialogue.Length)
          {
            if(currentNumSpoons + interactionScript.cost > 0)
            {
              currentNumSpoons += interactionScript.cost;
            }
            else
            {
              interacting = false;
            }
          }
          else
          {
            // interactionDialogue and this array are the same one, set together in Movement.
            GUI.Box(new Rect(0.5f*x,7f*y,8f*x,2*y), interactionScript.dialogue[dialogueIndex]);
          }
        }
    }
}
