using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script is attatched to the UI button to load the Survival game mode scene.
// Asks for player name or gets from prefs if been set before - provides feedback if they leave it blank.
// Also found other setup stuff in here - only ran once to set up certain aspects of the game.
public class Survival : MonoBehaviour {

    public Button survbut;
    public Button QuitButton;
    public InputField username;
    public Button go;
    public Text error;
    Button Skills;

    public Sprite[] frames;
    public Image loading;
    int framesPerSecond = 30;

    void Start() {
        // If the button is pressed call Survive()
        survbut = survbut.GetComponent<Button>();
        // The listener only runs on a click, which comes after setup() below, so the first-run
        // prefs exist before the name check.
        survbut.onClick.AddListener(() => Survive());

        // If go button pressed call check()
        go = go.GetComponent<Button>();
        go.onClick.AddListener(() => check());

        setup();

        // Need this to be able to turn off stuff when they select the usernamebox
        Skills = GameObject.Find("Canvas/Skills").GetComponent<Button>();
    }

    void Survive() {
        // If they dont have a username then ask
        if (PlayerPrefs.GetString("PlayerName").Equals(string.Empty)) {
            Debug.Log(PlayerPrefs.GetString("PlayerName"));
            username.gameObject.SetActive(true);
            go.gameObject.SetActive(true);
            // Turn off lots of stuff so they cant play until they input a name
            survbut.gameObject.SetActive(false);
            QuitButton.gameObject.SetActive(false);
            Skills.gameObject.SetActive(false);
        }
        else {
            // Set the level to survival and load the scene
            PlayerPrefs.SetInt("LevelToLoad", 2);
            // LevelToLoad must be written before loading scene 1. Scene 1 is shared by every
            // destination, and 2 selects survival.
            SceneManager.LoadScene(1);
        }
    }

    void check() {
        // If they made the UserName box empty then give warning
        if (username.text == string.Empty) {
            error.gameObject.SetActive(true);
        }
        // If they put in a name then set it and load the scene
        else {
            PlayerPrefs.SetString("PlayerName", username.text);
            PlayerPrefs.SetInt("LevelToLoad", 2);
            SceneManager.LoadScene(1);
        }
    }

    // Runs every frame
    void Update() {
        // Sprite updates over time - 30fps
        load();
    }

    // Load the Skills scene
    public void toSkills() {
        PlayerPrefs.SetInt("LevelToLoad", 3);
        SceneManager.LoadScene(1);
    }

    // Animates the loading image - flips through the sprites
    void load() {
        // Time.time 1.5s * 30 = 45, and with 12 frames 45 % 12 = 9. An empty frames array makes
        // the modulo throw.
        int frame = (int)(Time.time * framesPerSecond) % frames.Length;
        loading.sprite = frames[frame];
    }

    // Code to set up everything the first time the game is ran
    void setup() {
        // Changing this marker wipes all prefs for every player on their next launch, including
        // name and currency.
        int firstRun = 2;
        // If first run ever - set everything up
        if (PlayerPrefs.GetInt("FirstRunTime") != firstRun) {

            // Delete any current prefs
            PlayerPrefs.DeleteAll();

            // All multipliers in game start at 1
            PlayerPrefs.SetInt("CryptoCurrency", 0);
            PlayerPrefs.SetFloat("ShootDamageMult", 1);
            PlayerPrefs.SetFloat("MeleeDamageMult", 1);
            PlayerPrefs.SetFloat("FireRate", 1);
            PlayerPrefs.SetFloat("StartAmmo", 1);
            PlayerPrefs.SetFloat("TurretRange", 1);
            PlayerPrefs.SetFloat("GrenadeThrow", 1);
            PlayerPrefs.SetFloat("GrenadeBlast", 1);
            PlayerPrefs.SetFloat("GrenadeDamage", 1);
            PlayerPrefs.SetFloat("TurretHealth", 1);

            // Written last, so setup runs again if it is interrupted before this point.
            PlayerPrefs.SetInt("FirstRunTime", firstRun);
        }
    }
}
