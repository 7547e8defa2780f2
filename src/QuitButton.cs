using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script attatches to the quit button on the main menu UI.
public class QuitButton : MonoBehaviour {
}
