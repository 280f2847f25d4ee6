// Plays the Unity player's part: builds one scene holding every script, then runs frames as the typed lines ask
// (see README.md) and prints what the scene shows after each line.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

var scene = new List<GameObject>();
// Creates a named object at the given spot and records it in scene, the list the printout walks;
// only the camera passes a z.
GameObject Add(string name, float x, float y, float z = 0)
{
    var o = new GameObject(name);
    o.transform.position = new Vector3(x, y, z);
    scene.Add(o);
    return o;
}

// The camera sits 10 units back from the z=0 plane that every other object shares.
Add("Main Camera", 0, 1, -10).AddComponent<Camera>();
Add("Drag", -3, 2).AddComponent<LaDrop>();
Add("WhoAmI", 3, 2).AddComponent<ShowWhoAmI>();
Add("Sparks", -3, -1).AddComponent<ParticleTrigger>();
var particles = Add("Particles", -3, -1).AddComponent<ParticleSystem>();
// Made a child of Sparks, the object whose ParticleTrigger the Y key drives in the tests.
particles.transform.SetParent(GameObject.Find("Sparks").transform);
// Going by the tests, a second G press within about two seconds of the first plays nothing.
Add("Horn", 0, 0).AddComponent<SoundTrigger>().sound = new AudioClip { name = "horn", length = 2 };
Add("Bonbon", 3, -1).AddComponent<bonbon>().aiai = new AudioClip { name = "aiai", length = 1 };
// Carries only a Collider, so "send Bonbon OnTriggerEnter Ball" has something to pass.
Add("Ball", 4, -2).AddComponent<Collider>();
var title = Add("Title", 0, 0).AddComponent<GUIText>();
title.gameObject.AddComponent<guiRightLeft>();
Add("RightLeft", 0, 0).AddComponent<objRightLeft>();
Add("UpDown", 2, 0).AddComponent<objUpDown>();
var player = Add("Player", 0, -3);
var body = player.AddComponent<Rigidbody2D>();
var animator = player.AddComponent<Animator>();
player.AddComponent<GGG>();
player.AddComponent<YYY>();

// Invariant culture so "0.02" parses the same whatever the machine's decimal separator.
float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

// The first pass runs 0.02 s of frames and prints the starting scene before any line is read.
var line = "wait 0.02";
do
{
    // Repeated spaces are ignored; a blank line gives no words, so w[0] throws and the line is
    // echoed with "?".
    var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    try
    {
        switch (w[0])
        {
            // The key is named as in the KeyCode enum, e.g. "key Y"; one frame then runs so the
            // press is seen.
            case "key": Input.keysDown.Add(Enum.Parse<KeyCode>(w[1])); PlayerLoop.Step(); break;
            case "button": Input.buttonsUp.Add(w[1]); PlayerLoop.Step(); break;
            // axis and mouse only set input; no frame runs, so they take effect at the next key,
            // button or wait.
            case "axis": Input.axes[w[1]] = Number(w[2]); break;
            case "mouse": Input.mousePosition = new Vector3(Number(w[1]), Number(w[2]), 0); break;
            case "send":
                var to = GameObject.Find(w[1]);
                // A fourth word names the object whose Collider goes with the message, e.g. "send
                // Bonbon OnTriggerEnter Ball".
                if (w.Length > 3) to.SendMessage(w[2], GameObject.Find(w[3]).GetComponent<Collider>());
                else to.SendMessage(w[2]);
                break;
            case "wait": PlayerLoop.Run(Number(w[1])); break;
            default: throw new FormatException();
        }
    }
    catch
    {
        // Any failure in handling the line, such as an unknown command word or a bad number,
        // echoes it with "?".
        Console.WriteLine("? " + line);
        // In a do-while, continue jumps to the condition, so the next line is read and no state is
        // printed.
        continue;
    }
    Console.WriteLine($"t={Time.time:F2} cursor visible={Cursor.visible}");
    foreach (var o in scene) Console.WriteLine($"  {o.name} {o.transform.position}");
    Console.WriteLine($"  Player scale={player.transform.localScale} velocity={body.velocity} sp={animator.GetFloat("sp"):F2}");
    Console.WriteLine($"  Title fontSize={title.fontSize}");
    Console.WriteLine($"  Particles emission={particles.enableEmission} playing={particles.isPlaying}");
    foreach (var l in GUI.labels) Console.WriteLine($"  label \"{l.text}\" at ({l.position.x:F0}, {l.position.y:F0}) fontSize={l.fontSize}");
} while ((line = Console.ReadLine()) != null);
