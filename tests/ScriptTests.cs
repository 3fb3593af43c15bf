using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the stand-in's statics (Input, Screen, Time, Camera.main) are shared.
public class ScriptTests
{
    Movement player;

    /// <summary>
    /// Fields are set before Start is sent, matching the example, which sends Start only after
    /// building the scene.
    /// </summary>
    public ScriptTests()
    {
        Input.axes.Clear();
        Input.keysDown.Clear();
        Screen.width = 1920;
        Screen.height = 1080;
        Time.deltaTime = 0.6f;
        Camera.main = new GameObject("Main Camera").AddComponent<Camera>();
        player = Add<Movement>("Player", "Player");
        player.gameObject.AddComponent<Rigidbody>();
        player.anim = player.gameObject.AddComponent<Animator>();
        player.model = new GameObject("Model");
        player.speed = 3;
        player.gameObject.SendMessage("Start");
    }

    static T Add<T>(string name, string tag = null) where T : Component, new()
    {
        var gameObject = new GameObject(name) { tag = tag };
        gameObject.AddComponent<Collider>();
        return gameObject.AddComponent<T>();
    }

    /// <summary>
    /// The trigger gets the message first and the other object second, each given the opposite's
    /// collider, as in the example loop. OnTriggerStay or OnTriggerExit can be passed instead.
    /// </summary>
    static void Enter(Component trigger, Component other, string message = "OnTriggerEnter")
    {
        trigger.gameObject.SendMessage(message, other.GetComponent<Collider>());
        other.gameObject.SendMessage(message, trigger.GetComponent<Collider>());
    }

    /// <summary>
    /// Only the camera object gets Update and OnGUI, so the returned text holds just that object's
    /// GUI lines from this one pass.
    /// </summary>
    static string Frame(Hud hud)
    {
        var output = new StringWriter();
        Console.SetOut(output);
        hud.gameObject.SendMessage("Update");
        hud.gameObject.SendMessage("OnGUI");
        return output.ToString();
    }

    Hud Hud()
    {
        var hud = Camera.main.gameObject.AddComponent<Hud>();
        hud.portrait = hud.profile = Enumerable.Range(0, 6).Select(i => new Texture2D { name = "portrait" + i }).ToArray();
        hud.spoonsIcons = new[] { new Texture2D { name = "empty" }, new Texture2D { name = "full" } };
        hud.gameObject.SendMessage("Start");
        player.myHud = hud;
        return hud;
    }

    InteractionUI Interactable(int cost, params string[] dialogue)
    {
        var ui = Add<InteractionUI>("Friend", "Interactable");
        ui.cost = cost;
        ui.dialogue = dialogue;
        return ui;
    }

    [Fact]
    public void WalkingSetsVelocityFacingAndSpeed()
    {
        Input.axes["Horizontal"] = 1;
        player.gameObject.SendMessage("Update");
        Assert.Equal(3, player.GetComponent<Rigidbody>().velocity.x);
        // Facing +x, LookRotation halves atan2(1, 0) to 45 degrees, so y = sin 45° ≈ 0.7071. Once
        // the axis drops to 0, the facing is expected to stay.
        Assert.Equal(0.7071f, player.model.transform.rotation.y, 3);
        Assert.Equal(3, player.anim.GetFloat("Speed"));

        Input.axes["Horizontal"] = 0;
        player.gameObject.SendMessage("Update");
        Assert.Equal(0, player.GetComponent<Rigidbody>().velocity.magnitude);
        Assert.Equal(0.7071f, player.model.transform.rotation.y, 3);
    }

    [Fact]
    public void ZoneSnapsTheCameraForThePlayerOnly()
    {
        var zone = Add<Zone>("Zone");
        zone.transform.position = new Vector3(10, 0, 5);
        zone.gameObject.SendMessage("Awake");
        Enter(zone, Add<Rigidbody>("Rock", "Untagged"));
        Assert.Equal("(0, 0, 0)", Camera.main.transform.position.ToString());
        Enter(zone, player);
        // The expected camera position is the zone (10, 0, 5) moved by (0, 41, -26). The Untagged
        // rock left the new camera at its default origin.
        Assert.Equal("(10, 41, -21)", Camera.main.transform.position.ToString());
    }

    [Fact]
    public void WarpMovesThePlayerOnly()
    {
        var warp = Add<WarpTo>("Warp");
        warp.point = new GameObject("Point").transform;
        warp.point.position = new Vector3(20, 0, 20);
        var rock = Add<Rigidbody>("Rock", "Untagged");
        Enter(warp, rock);
        Enter(warp, player);
        Assert.Equal(0, rock.transform.position.x);
        Assert.Equal("(20, 0, 20)", player.transform.position.ToString());
    }

    [Fact]
    public void HouseStopsThePlayerEnteringWithE()
    {
        var house = Add<HouseInteract>("House");
        house.moveScript = player;
        // Entering alone leaves speed at 3; E must be down during a stay before Update stops the
        // player.
        Enter(house, player);
        house.gameObject.SendMessage("Update");
        Assert.Equal(3, player.speed);
        Input.keysDown.Add(KeyCode.E);
        Enter(house, player, "OnTriggerStay");
        house.gameObject.SendMessage("Update");
        Assert.Equal(0, player.speed);
    }

    [Fact]
    public void HudPillarboxesWideAndLetterboxesSquareScreens()
    {
        Hud();
        // Both rects keep an 11:9 viewport. On 1920 × 1080, 0.6875 × 1920 = 1320 by 1080, giving x
        // = (1 − 0.6875) / 2 ≈ 0.156. On 1080 × 1080, a height of 0.818 gives about 884.
        Assert.Equal("(0.156, 0, 0.688, 1)", Camera.main.rect.ToString());
        Screen.width = 1080;
        Camera.main.gameObject.SendMessage("Start");
        Assert.Equal("(0, 0.091, 1, 0.818)", Camera.main.rect.ToString());
    }

    [Fact]
    public void HudDrawsEmptyThenFullSpoonsAndThePortrait()
    {
        var hud = Hud();
        Assert.Contains("portrait5", Frame(hud).Split('\n')[2]);
        hud.currentNumSpoons = 1;
        var lines = Frame(hud).Split('\n');
        Assert.Contains("portrait0", lines[2]);
        // With one spoon, the test expects portrait0 instead of portrait5, 13 empty icons among
        // the first 16 lines and exactly one full icon after them.
        Assert.Equal(13, lines.Take(16).Count(l => l.EndsWith("empty")));
        Assert.Single(lines.Skip(16), l => l.EndsWith("full"));
    }

    [Fact]
    public void TalkChargesOrRestoresSpoons()
    {
        var hud = Hud();
        var friend = Interactable(-3, "Hi", "Bye");
        friend.interactionBackground = new Texture2D { name = "back" };
        Enter(friend, player);
        hud.currentNumSpoons = 1;
        Input.keysDown.Add(KeyCode.E);
        Frame(hud);
        // With cost -3, one spoon leaves the talk off. With 13, the frame draws the background at
        // height 1080, the portrait and the first line, and spoons drop to 10.
        Assert.False(hud.interacting);
        hud.currentNumSpoons = 13;
        Assert.Matches(" 1080\\) back\n.+portrait5\n.+Hi\n$", Frame(hud));
        Assert.Equal(10, hud.currentNumSpoons);

        Enter(friend, player, "OnTriggerExit");
        Assert.False(hud.interacting);
        Assert.Null(hud.interactionScript);
        Enter(friend, player);
        hud.currentNumSpoons = 2;
        Frame(hud);
        // After leaving and re-entering, 2 spoons are expected to become 1.
        Assert.Equal(1, hud.currentNumSpoons);

        Enter(Interactable(1, "Rest"), player);
        hud.interacting = false;
        hud.currentNumSpoons = 5;
        Frame(hud);
        hud.gameObject.SendMessage("OnGUI");
        Input.keysDown.Clear();
        Assert.Equal(5, hud.currentNumSpoons);
        Frame(hud);
        // The cost-1 rest leaves spoons at 5 while E stays down across a frame and an extra OnGUI.
        // The next frame after E is released takes them to 6.
        Assert.Equal(6, hud.currentNumSpoons);
    }

    [Fact]
    public void EWalksTheDialogueToItsEndAndStartsAgain()
    {
        var hud = Hud();
        Enter(Interactable(-3, "Hi", "Bye"), player);
        Input.keysDown.Add(KeyCode.E);
        Frame(hud);
        Assert.EndsWith("Bye\n", Frame(hud));
        // After Hi and Bye, E is down only for the first pass. The test expects 10, 7, 4 and 1
        // spoons before each later frame, and then the talk stays off until E restarts it at Hi.
        foreach (var spoons in new[] { 10, 7, 4, 1 })
        {
            Assert.Equal(spoons, hud.currentNumSpoons);
            Assert.DoesNotContain("GUI.Box (106.5", Frame(hud));
            Input.keysDown.Clear();
        }
        Assert.False(hud.interacting);
        hud.currentNumSpoons = 13;
        Input.keysDown.Add(KeyCode.E);
        Assert.EndsWith("Hi\n", Frame(hud));
    }
}
