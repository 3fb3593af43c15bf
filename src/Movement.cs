/*
 * Sets the player's Rigidbody velocity from the input axes times speed, turns the model to face
 * that motion and feeds the animator. Entering an Interactable trigger hands its InteractionUI,
 * dialogue and cost to the Hud, and leaving clears them.
 */
using UnityEngine;

public class Movement : MonoBehaviour
{
    public float speed = 1f;
    public GameObject model;
    Rigidbody rigid;
    public Animator anim;

    public Hud myHud;

    // Start is called before the first frame update
    void Start()
    {
        rigid = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {

        float newXSpeed = Input.GetAxis("Horizontal")*speed;
        float newZSpeed = Input.GetAxis("Vertical")*speed;

        Vector3 newSpeed = new Vector3(newXSpeed,0f,newZSpeed);

        // Velocity is replaced each frame, so its vertical part is always zero.
        rigid.velocity = newSpeed;

        var look = rigid.velocity.normalized;

        // Standing still gives a zero vector, and skipping it keeps the last facing.
        if (look.magnitude != 0) {
            model.transform.rotation = Quaternion.LookRotation (look, Vector3.up);
        }
        anim.SetFloat("Speed",rigid.velocity.magnitude);
    }

    void OnTriggerEnter(Collider other)
    {
        if(other.gameObject.tag == "Interactable")
        {
          myHud.interactionScript = other.gameObject.GetComponent<InteractionUI>();
          myHud.interactionDialogue = myHud.interactionScript.dialogue;
          myHud.thisCost = myHud.interactionScript.cost;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if(other.gameObject.tag == "Interactable")
        {

          Debug.Log("Leave");
          myHud.interacting = false;
          myHud.interactionDialogue = null;
          // With no script set, Hud's Update cannot start a new interaction.
          myHud.interactionScript = null;
        }
    }
}
