// Plays the Unity engine's part: builds the scene, then runs a frame for each line of standard input.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Host
{
    /// <summary>
    /// Public so the tests can read the arm transforms; the arms and the three dialog-like objects
    /// also feed Frame's status line.
    /// </summary>
    public GameObject ship, left, right, tutorial, oven, port1;
    /// <summary>
    /// Key names held in the previous frame; Frame compares the new set against it to set
    /// Input.anyKeyDown.
    /// </summary>
    HashSet<string> held = new HashSet<string>();

    public Host(int bullets = 6, int healthPoints = 3)
    {
        // The scene list is static, so it is emptied first; otherwise clones left by an earlier
        // Host would be counted as shots.
        GameObject.scene.Clear();
        ship = new GameObject("SpaceShip");
        var health = ship.AddComponent<Health>();
        health.bullets = bullets;
        health.HealthPoints = healthPoints;
        var arms = ship.AddComponent<rotate>();
        var chars = ship.AddComponent<txtChar>();
        arms.left = left = new GameObject("left");
        arms.right = right = new GameObject("right");
        arms.spannerL = new GameObject("spannerL");
        arms.spannerL.transform.position = new Vector3(-1, 0, 0);
        arms.spannerR = new GameObject("spannerR");
        arms.spannerR.transform.position = new Vector3(1, 0, 0);
        var bullet = new GameObject("bullet");
        arms.bullet = bullet.AddComponent<Rigidbody2D>();
        bullet.SetActive(false);
        arms.ShotInterval = 0.5f;
        chars.tutorial = tutorial = NewDialog("tutorial");
        chars.tutorialBlack = oven = NewDialog("oven");
        chars.port1 = port1 = new GameObject("port1");
        port1.SetActive(false);
        // Sent last, once every reference above is set; the stub's SendMessage calls each
        // component's non-public Start.
        ship.SendMessage("Start");
    }

    static GameObject NewDialog(string name)
    {
        var go = new GameObject(name);
        go.AddComponent<RectTransform>();
        go.AddComponent<Dialog>();
        return go;
    }

    /// <summary>
    /// Lowercase words are held keys, capitalised words are tags of objects touching the ship this
    /// frame, and words starting with anything else are ignored; each frame advances time by 0.1
    /// seconds.
    /// </summary>
    public string Frame(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        var keys = words.Where(word => char.IsLower(word[0])).ToHashSet();
        // True only when a key appears that was not held last frame: with held {a}, the line "a"
        // gives false and "a b" gives true.
        Input.anyKeyDown = keys.Except(held).Any();
        Input.keys = held = keys;
        Time.deltaTime = 0.1f;
        foreach (var tag in words.Where(word => char.IsUpper(word[0])))
            ship.SendMessage("OnTriggerEnter2D", new GameObject(tag) { tag = tag }.AddComponent<Collider2D>());
        ship.SendMessage("Update");
        return $"left {Angle(left)} right {Angle(right)} bullets {ship.GetComponent<Health>().bullets} " +
            $"shots {GameObject.scene.Count(go => go.name == "bullet(Clone)")} tutorial {tutorial.GetComponent<Dialog>().on} " +
            $"port1 {port1.activeSelf} oven {oven.GetComponent<Dialog>().on}";
    }

    /// <summary>
    /// Assumes a turn about z only, where z = sin(θ/2) and w = cos(θ/2), so atan2 gives θ/2 in
    /// radians and 360/π converts that to degrees: z = w = 0.7071 yields 90.
    /// </summary>
    static double Angle(GameObject arm) =>
        Math.Round(360 / Math.PI * Math.Atan2(arm.transform.localRotation.z, arm.transform.localRotation.w), 1);

    static void Main(string[] args)
    {
        var host = args.Length == 2 ? new Host(int.Parse(args[0]), int.Parse(args[1])) : new Host();
        string line;
        while ((line = Console.ReadLine()) != null)
            Console.WriteLine(host.Frame(line));
    }
}
