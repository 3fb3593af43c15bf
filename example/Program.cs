// Does the engine's part: builds a small scene, then runs a frame for each input line "H V [E]".
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

class Program
{
    /// <summary>
    /// Every placed object goes into scene, which receives Awake, Start, Update and OnGUI. Triggers
    /// is the subset the frame loop measures against the player, and each entry is also in scene
    /// because Trigger goes through Place.
    /// </summary>
    static List<GameObject> scene = new List<GameObject>(), triggers = new List<GameObject>();

    static GameObject Place(string name, float x, float z, string tag = null)
    {
        // Objects sit at y 0, so trigger distances are measured on the ground plane. The Collider
        // is what the trigger messages hand to the other side.
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.transform.position = new Vector3(x, 0, z);
        gameObject.AddComponent<Collider>();
        scene.Add(gameObject);
        Console.WriteLine(name + " at " + gameObject.transform.position);
        return gameObject;
    }

    static GameObject Trigger(string name, float x, float z, string tag = null)
    {
        var gameObject = Place(name, x, z, tag);
        triggers.Add(gameObject);
        return gameObject;
    }

    /// <summary>
    /// Textures carry only names, which the GUI stub prints: Blank("spoon", 2) gives spoon0 and
    /// spoon1.
    /// </summary>
    static Texture2D[] Blank(string name, int count)
    {
        return Enumerable.Range(0, count).Select(i => new Texture2D { name = name + i }).ToArray();
    }

    static void Talk(string name, float x, float z, int cost, params string[] dialogue)
    {
        var ui = Trigger(name, x, z, "Interactable").AddComponent<InteractionUI>();
        ui.cost = cost;
        ui.dialogue = dialogue;
    }

    static void Main()
    {
        Screen.width = 1920;
        Screen.height = 1080;
        // Each input line is one frame of a quarter second, and this step scales the player's
        // velocity below.
        Time.deltaTime = 0.25f;
        Camera.main = Place("Main Camera", 0, -26).AddComponent<Camera>();
        var hud = Camera.main.gameObject.AddComponent<Hud>();
        hud.portrait = Blank("portrait", 6);
        hud.profile = Blank("profile", 6);
        hud.spoonsIcons = Blank("spoon", 2);
        hud.uiTray = new GUIStyle();

        Trigger("Zone", 0, 3).AddComponent<Zone>();
        Trigger("Warp", 3, 0).AddComponent<WarpTo>().point = Place("WarpPoint", -6, 0).transform;
        var house = Trigger("House", -3, 0).AddComponent<HouseInteract>();
        Talk("Friend", 0, -3, -3, "Friend: Coming to the party?", "Friend: See you there!");
        Talk("Bench", 0, -6, 2, "Bench: You sit and rest.");

        var player = Place("Player", 0, 0, "Player");
        player.AddComponent<Rigidbody>();
        var move = player.AddComponent<Movement>();
        move.model = new GameObject("Model");
        move.anim = player.AddComponent<Animator>();
        move.myHud = hud;
        house.moveScript = move;
        var inside = new HashSet<GameObject>();

        // All Awake calls finish before any Start, each in placement order.
        scene.ForEach(o => o.SendMessage("Awake"));
        scene.ForEach(o => o.SendMessage("Start"));
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            // Fewer than two words, or a first or second word that is not a number, throws and
            // ends the run.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            Input.axes["Horizontal"] = float.Parse(words[0]);
            Input.axes["Vertical"] = float.Parse(words[1]);
            // Keys are cleared on every line, so E counts as pressed only on the frame whose line
            // carries it.
            Input.keysDown.Clear();
            if (words.Contains("E"))
            {
                Input.keysDown.Add(KeyCode.E);
            }

            // Velocity is read before this frame's Update, so it is the value left by the previous
            // frame; 3 units along x moves the player 0.75.
            player.transform.position += player.GetComponent<Rigidbody>().velocity * Time.deltaTime;
            foreach (var trigger in triggers)
            {
                // Inside means within 1 unit: a player at (0, 0, 2.1) is 0.9 from Zone at (0, 0,
                // 3).
                bool near = (trigger.transform.position - player.transform.position).magnitude <= 1;
                // Add and Remove return true only on a change, so enter and exit fire once per
                // crossing. Stay is sent on every near frame, the entering frame included, after
                // enter.
                if (near ? inside.Add(trigger) : inside.Remove(trigger))
                {
                    string message = near ? "OnTriggerEnter" : "OnTriggerExit";
                    trigger.SendMessage(message, player.GetComponent<Collider>());
                    player.SendMessage(message, trigger.GetComponent<Collider>());
                }
                if (near)
                {
                    trigger.SendMessage("OnTriggerStay", player.GetComponent<Collider>());
                }
            }
            scene.ForEach(o => o.SendMessage("Update"));
            scene.ForEach(o => o.SendMessage("OnGUI"));

            // The stub's rotation turns about y only, so the yaw is 2·atan2(y, w): facing +x gives
            // y = w ≈ 0.707, which prints 90 degrees.
            var facing = move.model.transform.rotation;
            Console.WriteLine($"player {player.transform.position} speed {move.anim.GetFloat("Speed")} facing {2 * Math.Atan2(facing.y, facing.w) * 180 / Math.PI:0} degrees, " +
                $"camera {Camera.main.transform.position} rect {Camera.main.rect}, spoons {hud.currentNumSpoons}/{hud.numSpoons}, talk {(hud.interacting ? "on" : "off")}");
        }
    }
}
