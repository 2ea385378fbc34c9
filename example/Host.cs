// The start: it does the engine's part for the scripts. It loads a build scene, sends the scene's
// scripts their messages and runs one frame for each line of standard input.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public class Host {
    public readonly List<GameObject> scene = new List<GameObject>();
    GameObject scripts;
    int loaded;

    static void Main(string[] args) {
        // The saved "unlocker" progress, as the device would hold it.
        if (args.Length > 0) PlayerPrefs.SetInt("unlocker", int.Parse(args[0]));
        var host = new Host();
        host.LoadScene(0);
        string line;
        while (Application.isPlaying && (line = Console.ReadLine()) != null) host.Step(line);
    }

    // Build scene 0 is the menu; 2, 3 and 4 are the levels.
    public void LoadScene(int index) {
        loaded = Application.loadedLevel = index;
        scene.Clear();
        scripts = new GameObject(index >= 2 ? "train" : "menu");
        if (index >= 2) {
            Fill(scripts.AddComponent(typeof(switchhandler)));
            Fill(scripts.AddComponent(typeof(oppotrain)));
        } else {
            Fill(scripts.AddComponent(typeof(menuscript)));
        }
        scripts.SendMessage("Start");
    }

    // Each public GameObject or component field gets a new object named after it.
    void Fill(Component script) {
        foreach (var field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
            if (field.FieldType != typeof(GameObject) && !field.FieldType.IsSubclassOf(typeof(Component))) continue;
            var obj = new GameObject(field.Name);
            scene.Add(obj);
            field.SetValue(script, field.FieldType == typeof(GameObject) ? obj : obj.AddComponent(field.FieldType));
            if (field.Name == "levelquitpanel") obj.SetActive(false);
            if (field.Name == "slidemove") ((Behaviour)obj.AddComponent(typeof(Animator))).enabled = false;
        }
    }

    public GameObject Find(string name) {
        return scene.First(obj => obj.name == name);
    }

    // One event, then one frame.
    public void Step(string line) {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        Time.deltaTime = 0.016f;
        if (words[0] == "Escape") {
            Input.keyDown = KeyCode.Escape;
        } else if (words[0] == "wait") {
            Time.deltaTime = float.Parse(words[1], CultureInfo.InvariantCulture);
        } else if (words[0] == "enter") {
            var obj = new GameObject(words[1]) { tag = words[1] };
            scene.Add(obj);
            scripts.SendMessage("OnTriggerEnter", obj.AddComponent(typeof(Collider)));
        } else {
            scripts.SendMessage(words[0], words.Length > 1 ? int.Parse(words[1]) : null);
        }
        if (Application.loadedLevel != loaded) LoadScene(Application.loadedLevel);
        scripts.SendMessage("Update");
        Input.keyDown = KeyCode.None;
        Console.WriteLine(State());
    }

    string State() {
        var state = "active:" + string.Concat(scene.Where(obj => obj.activeSelf).Select(obj => " " + obj.name))
            + " | levelnum1=" + menuscript.levelnum1 + " volume=" + AudioListener.volume + " pause=" + AudioListener.pause;
        if (loaded < 2) return state;
        return state + " | timetext=" + Find("timetext").GetComponent<Text>().text
            + " trackcount=" + switchhandler.trackcount + " gameisover=" + switchhandler.gameisover
            + " gameiswin=" + switchhandler.gameiswin + " moveoppo=" + switchhandler.moveoppo
            + " slidemove=" + Find("slidemove").GetComponent<Animator>().enabled;
    }
}
