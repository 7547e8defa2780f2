using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine stand-in is one static world, so the tests run one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Loads the example's scenes and drives them with clicks, keys and frames, as the host does
static class Play {

    static Play() {
        Scenes.Register();
        Engine.print = text => { };
    }

    // A new game with no prefs at the menu, then the scene at index through a direct load
    public static void Start(int scene = 0) {
        Engine.Reset();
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

    // A copy of one of the scene's prefabs at a point, facing along z
    public static GameObject Spawn(string prefab, float x, float z) {
        return Object.Instantiate(Engine.prefabs[prefab], new Vector3(x, 1, z), Quaternion.identity);
    }

    public static T Get<T>(string path) {
        return GameObject.Find(path).GetComponent<T>();
    }
}
