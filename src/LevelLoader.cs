using UnityEngine;
using UnityEngine.SceneManagement;

// This script attaches to the loader in the loading scene (scene 1).
// Every menu button sets LevelToLoad and loads scene 1 - this loads the level it names.
// 0 is the main menu, 2 the survival game and 3 the Skills screen.
public class LevelLoader : MonoBehaviour {

    void Start() {
        SceneManager.LoadScene(PlayerPrefs.GetInt("LevelToLoad"));
    }
}
