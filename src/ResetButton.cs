using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script attatches to the restart button and quit button on the end game screen.
// Has a restart() function and a quit() function.
// Quit sends back to the main menu.
public class ResetButton : MonoBehaviour {

    public Button reset;
    public Button menu;

    void Start() {
        // If they click restart - call restart()
        reset = reset.GetComponent<Button>();
        reset.onClick.AddListener(() => restart());

        // If they click quit - call quit()
        menu = menu.GetComponent<Button>();
        menu.onClick.AddListener(() => quit());
    }

    // Restarts the main game by loading the main scene.
    void restart() {
        // Loads by name, while quit() loads by build index.
        SceneManager.LoadScene("MainScene");
    }

    // Quits back to the main menu by setting LevelToLoad to 0 and loading the scene.
    public void quit() {
        PlayerPrefs.SetInt("LevelToLoad", 0);
        // 0 tells scene 1 to show the main menu.
        SceneManager.LoadScene(1);
    }
}
