using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and drives them with clicks, keys and frames, as the host does
static class Play {

    // What the game printed: sounds, logs and scene loads
    public static readonly List<string> printed = new List<string>();

    static Play() {
        Scenes.Register();
        Engine.print = printed.Add;
    }

    // A new game with no prefs at the menu, then the scene at index through a direct load
    public static void Start(int scene = 0) {
        Engine.Reset();
        printed.Clear();
        Engine.Load(0);
        Engine.Frame();
        if (scene != 0) {
            Engine.Load(scene);
            Engine.Frame();
        }
    }

    public static void Click(string path) {
        Get<Button>(path).onClick.Invoke();
        Engine.Frame();
    }

    // Presses a key for one frame
    public static void Key(string name) {
        Input.Press(name);
        Engine.Frame();
    }

    // The health of each zombie in the scene
    public static float[] Zombies() {
        return Engine.Live().Where(g => g.name == "Zombie(Clone)").Select(g => g.GetComponent<Enemy>().health).ToArray();
    }

    // A copy of one of the scene's prefabs at a point, facing along z
    public static GameObject Spawn(string prefab, float x, float z) {
        return Object.Instantiate(Engine.prefabs[prefab], new Vector3(x, 1, z), Quaternion.identity);
    }

    // Swaps the wave spawner for one that never starts, so only the zombies a test places move
    public static void NoWaves() {
        Object.Destroy(GameObject.Find("Enemy"));
        new GameObject("Enemy").AddComponent<EasySurvival>().enabled = false;
    }

    public static T Get<T>(string path) {
        return GameObject.Find(path).GetComponent<T>();
    }
}
