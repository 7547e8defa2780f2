// The host: stands in for the editor and the player's keyboard and mouse. It builds the scenes,
// starts at the menu and turns each line on standard input into clicks, keys, moves and frames.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

PlayerPrefs.path = "playerprefs.txt";
Scenes.Register();
Engine.Load(0);
Engine.Frame();
string line;
while (!Application.hasQuit && (line = Console.ReadLine()) != null) {
    string[] words = line.Split('#')[0].Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
    string command = words.FirstOrDefault(), rest = words.Skip(1).FirstOrDefault() ?? "";
    // move, look and spawn end in a point; the path before it may hold spaces
    string[] parts = rest.Split(' ');
    string target = parts.Length > 3 ? string.Join(" ", parts.SkipLast(3)) : rest;
    Vector3 point = parts.Length > 3 ? new Vector3(float.Parse(parts[^3]), float.Parse(parts[^2]), float.Parse(parts[^1])) : new Vector3();
    string path = command == "type" ? parts[0] : target;
    GameObject found = GameObject.Find(path);
    if (command == null) {
        continue;
    }
    else if (command == "quit") {
        break;
    }
    else if (command == "key") {
        Input.Press(rest);
        Engine.Frame();
    }
    else if (command == "hold") {
        Input.Hold(rest);
    }
    else if (command == "release") {
        Input.Release(rest);
    }
    else if (command == "wait") {
        Engine.Run(float.Parse(rest));
    }
    else if (command == "spawn") {
        if (Engine.prefabs.ContainsKey(target)) {
            Object.Instantiate(Engine.prefabs[target], point, Quaternion.identity);
        }
        else {
            Console.WriteLine("no prefab " + target);
        }
    }
    else if (command == "show") {
        Console.WriteLine(Engine.scene + " at " + Time.time.ToString("0.00") + " s");
        foreach (GameObject g in Engine.Live()) {
            Component ui = g.GetComponent<Text>() ?? g.GetComponent<Slider>() ?? g.GetComponent<InputField>() ?? (Component)g.GetComponent<Button>();
            if (ui != null) {
                Console.WriteLine(g.path + ": " + Show(ui.GetType().GetField(ui is Slider ? "value" : "text")?.GetValue(ui) ?? "button"));
            }
        }
    }
    else if (command == "prefs") {
        foreach (var pref in PlayerPrefs.values) {
            Console.WriteLine(pref.Key + " = " + pref.Value);
        }
    }
    else if (!new[] { "click", "type", "move", "look", "inspect" }.Contains(command)) {
        Console.WriteLine("unknown command: " + command);
    }
    else if (found == null) {
        Console.WriteLine("nothing at " + path);
    }
    else if (command == "click") {
        found.GetComponent<Button>()?.onClick.Invoke();
        Engine.Frame();
    }
    else if (command == "type") {
        found.GetComponent<InputField>().text = parts.Length > 1 ? rest.Substring(parts[0].Length + 1) : "";
    }
    else if (command == "move") {
        found.transform.position = point;
    }
    else if (command == "look") {
        found.transform.rotation = Quaternion.LookRotation(point - found.transform.position);
    }
    else {
        // Every field of the object's scripts, private ones too, as the debug inspector shows them
        Console.WriteLine(found.path + " at " + found.transform.position);
        foreach (MonoBehaviour script in found.GetComponents<MonoBehaviour>()) {
            foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                Console.WriteLine(script.GetType().Name + "." + field.Name + " = " + Show(field.GetValue(script)));
            }
        }
    }
}

// A field's value as the inspector shows it: objects by name, lists in brackets
static string Show(object value) {
    return value switch {
        null => "null",
        Object o => o == null ? "null" : (o as Component)?.gameObject.name ?? o.name,
        string s => s,
        IEnumerable list => "[" + string.Join(", ", list.Cast<object>().Select(Show)) + "]",
        _ => value.ToString(),
    };
}
