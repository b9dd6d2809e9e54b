// Plays Unity's part for level 1: builds its scene in code as the Editor would (the game's real
// components, fields set as in the Inspector), then plays it as a player through Engine.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// Only objects made through Make go in this list, and Step reports each one's shown or hidden
// state by name; objects made with new GameObject directly are left out of that part of the
// printout.
var shown = new List<GameObject>();
GameObject Make(string name, bool active = true)
{
    var made = new GameObject(name);
    made.SetActive(active);
    shown.Add(made);
    return made;
}

// Scene 8 is the loading screen.
SceneManager.sceneLoaded += (scene, mode) =>
{
    if (scene.buildIndex == 8) new GameObject("loading screen").AddComponent<LoadingScene>();
};

// The music object is made in the first scene and kept through the loads.
var music = new GameObject("music").AddComponent<AudioSource>();
music.clip = new AudioClip { name = "music" };
music.gameObject.AddComponent<DontDestroyAudio>();
music.Play();

// Loading clears every object not kept, so the level's objects are made after this line.
SceneManager.LoadScene(1);
var arrow = new Texture2D(32, 32);
var hammerCursor = new Texture2D(64, 64);
var sawCursor = new Texture2D(48, 48);
var hammerSlot = Make("hammer slot").AddComponent<Object>();
var sawSlot = Make("saw slot", false).AddComponent<Object>();
// The selection test expects a deselected item to put back cursorDefault, so both slots return to
// the arrow; each slot then names the other as inventoryObject2.
hammerSlot.cursorDefault = sawSlot.cursorDefault = arrow;
hammerSlot.inventoryObject2 = sawSlot.gameObject;
sawSlot.inventoryObject2 = hammerSlot.gameObject;
var crack = new GameObject("crack sound").AddComponent<OneShotSound>();
crack.source = crack.gameObject.AddComponent<AudioSource>();
crack.clip = new AudioClip { name = "crack" };
var saw = Make("saw", false).AddComponent<Collect>();
saw.inventoryObject = sawSlot.gameObject;
var vase = Make("vase").AddComponent<Object>();
vase.fonkName = "Level1_CrackVase";
vase.interactiveObject = Make("cracked vase", false);
vase.interactiveObject2 = saw.gameObject;
vase.oo = crack;
// Once enabled, the panel moves 20 × 0.02 = 0.4 units a frame toward its default target at the
// origin, so from y=10 it arrives after 25 frames, 0.5 s.
var panel = new GameObject("win panel").AddComponent<Position>();
panel.transform.position = new Vector3(0, 10, 0);
panel.speed = 20;
panel.enabled = false;
var socket = Make("socket").AddComponent<Object>();
socket.fonkName = "Level1_Cable";
socket.interactiveObject = Make("cable");
socket.interactiveObject2 = Make("cut cable", false);
socket.interactiveObject3 = panel.gameObject;
socket.winSound = Make("win sound", false);
var next = new GameObject("next button").AddComponent<Scenes>();
next.thisLevel = 1;

// Prints what changed since the last step.
var before = new HashSet<string>();
// Number of clips already printed, so that each play is reported once.
int heard = 0;
void Step(string what)
{
    var now = new HashSet<string>(shown.Select(g => g.name + (g.activeSelf ? " shown" : " hidden")))
    {
        "cursor " + (Cursor.texture == hammerCursor ? "hammer" : Cursor.texture == sawCursor ? "saw" : "arrow"),
        $"win panel at y={panel.transform.position.y:0.#}",
        "music " + (music.mute ? "muted" : "on"),
        "scene " + SceneManager.GetActiveScene().buildIndex,
    };
    var clips = music.played.Concat(crack.source.played).ToList();
    var changes = now.Except(before).Concat(clips.Skip(heard).Select(c => "played " + c.name)).ToList();
    Console.WriteLine($"{what}: {(changes.Any() ? string.Join(", ", changes) : "nothing changed")}");
    before = now;
    heard = clips.Count;
}

Engine.Frame();
Step("level 1 starts");
vase.Clickable(hammerSlot.gameObject);
Engine.Run(1);
Step("use the vase with no item selected");
// The selection test expects the cursor to become this texture with its centre as hotspot.
hammerSlot.UseInventoryObject(hammerCursor);
Step("select the hammer");
vase.Clickable(hammerSlot.gameObject);
Engine.Run(0.1f);
Step("use the hammer on the vase");
Engine.Run(0.5f);
Step("0.5 s later");
// Sends OnMouseDown to the saw and runs one frame with the button down.
Engine.Click(saw.gameObject);
Step("pick up the saw");
sawSlot.UseInventoryObject(sawCursor);
Step("select the saw");
socket.Clickable(sawSlot.gameObject);
Engine.Run(0.1f);
Step("use the saw on the cable");
Engine.Run(0.2f);
Step("0.2 s later");
Engine.Run(0.5f);
Step("the win panel slides in");
next.LoadScene();
Step("press next");
// The tests expect the loading screen to move on one frame after 3 s, so 3.02 s (151 frames)
// reaches the next scene.
Engine.Run(3.02f);
Step("3 s later");
