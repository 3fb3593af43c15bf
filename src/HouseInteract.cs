using UnityEngine;

public class HouseInteract : MonoBehaviour
{

    public bool isInHouse;

    public Movement moveScript;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    public GUIStyle houseBackground;
    public Texture2D profile;
    public int index;
    public float x;
    public float y;

    // Update is called once per frame
    void Update()
    {
      // Speed is rewritten every frame, so this overrides any other setting of moveScript.speed: 0
      // while in the house, 3 otherwise.
      if (isInHouse == true)
      {
        moveScript.speed = 0;
      }

      else if (isInHouse == false)
      {
        moveScript.speed = 3;
      }

    }

    void OnTriggerStay(Collider other)
    {
        if(other.gameObject.tag == "Player")
        {
        // The Movement script is taken from the player collider while it is inside.
        moveScript = other.gameObject.GetComponent<Movement>();
        if(Input.GetKeyDown(KeyCode.E))
        {
        isInHouse = true;
        }
        }
    }
}
