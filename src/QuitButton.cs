using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script attatches to the quit button on the main menu UI.
public class QuitButton : MonoBehaviour {

    // If they click quit - close the game
    void Start() {
        GetComponent<Button>().onClick.AddListener(() => Application.Quit());
    }
}
