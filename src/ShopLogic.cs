using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

// This script handles the Skills screen and all upgrades.
// All properties have a maximum value, if they have that value it will inform the user.
// Player must have required CryptoCurrency in order to upgrade.
// All changes are saved to the PlayerPrefs - these values are accessed throughout the game.
public class ShopLogic : MonoBehaviour {

    Text currency;
    Text confirmation;
    /// <summary>
    /// Copied from prefs each Update. Purchases subtract from this copy, not a fresh read.
    /// </summary>
    int points;

    public Button[] buttons;

	void Start () {
        currency = GameObject.Find("Canvas/CryptoCurrency").GetComponent<Text>();
        confirmation = GameObject.Find("Canvas/Confirm").GetComponent<Text>();
    }

    // Upgrade gun damage by 0.5 times
    public void upGunDamage() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 50 && PlayerPrefs.GetFloat("ShootDamageMult") != 4) {
            PlayerPrefs.SetFloat("ShootDamageMult", PlayerPrefs.GetFloat("ShootDamageMult") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 50);
            confirmation.text = "Gun damage upgraded";
        }
        // Runs after the purchase, so the buy that reaches the cap shows "maxed" instead of
        // "upgraded".
        if (PlayerPrefs.GetFloat("ShootDamageMult") == 4) {
            confirmation.text = "Gun damage upgrade maxed!";
        }
    }

    // Upgrade melee damage by 0.5 times
    public void upMeleeDamage() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 40 && PlayerPrefs.GetFloat("MeleeDamageMult") != 4) {
            PlayerPrefs.SetFloat("MeleeDamageMult", PlayerPrefs.GetFloat("MeleeDamageMult") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 40);
            confirmation.text = "Melee damage upgraded";
        }
        if (PlayerPrefs.GetFloat("MeleeDamageMult") == 4) {
            confirmation.text = "Melee damage upgrade maxed!";
        }
    }

    // Upgrade fire rate by 0.5 times
    public void upFireRate() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 60 && PlayerPrefs.GetFloat("FireRate") != 3) {
            PlayerPrefs.SetFloat("FireRate", PlayerPrefs.GetFloat("FireRate") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 60);
            confirmation.text = "Fire Rate upgraded";
        }
        if (PlayerPrefs.GetFloat("FireRate") == 3) {
            confirmation.text = "Fire rate upgrade maxed!";
        }
    }

    // Upgrade start ammo by 0.5 times
    public void upStartAmmo() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 20 && PlayerPrefs.GetFloat("StartAmmo") != 5) {
            PlayerPrefs.SetFloat("StartAmmo", PlayerPrefs.GetFloat("StartAmmo") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 20);
            confirmation.text = "Start ammo count increased";
        }
        if (PlayerPrefs.GetFloat("StartAmmo") == 5) {
            confirmation.text = "Start ammo count upgrade maxed!";
        }
    }

    // Upgrade turret range by 0.5 times
    public void upTurretRange() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 50 && PlayerPrefs.GetFloat("TurretRange") != 3) {
            PlayerPrefs.SetFloat("TurretRange", PlayerPrefs.GetFloat("TurretRange") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 50);
            confirmation.text = "Turret range increased";
        }
        if (PlayerPrefs.GetFloat("TurretRange") == 3) {
            confirmation.text = "Turret range upgrade maxed!";
        }
    }

    // Upgrade grenade thrown distance by 50%
    public void upGrenadeThrow() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 25 && PlayerPrefs.GetFloat("GrenadeThrow") != 2) {
            PlayerPrefs.SetFloat("GrenadeThrow", PlayerPrefs.GetFloat("GrenadeThrow") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 25);
            confirmation.text = "Grenade throw distance increased";
        }
        if (PlayerPrefs.GetFloat("GrenadeThrow") == 2) {
            confirmation.text = "Grenade throw distance upgrade maxed!";
        }
    }

    // Upgrade grenade blast radius by 50%
    public void upGrenadeBlast() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 30 && PlayerPrefs.GetFloat("GrenadeBlast") != 2) {
            PlayerPrefs.SetFloat("GrenadeBlast", PlayerPrefs.GetFloat("GrenadeBlast") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 30);
            confirmation.text = "Grenade blast radius increased";
        }
        if (PlayerPrefs.GetFloat("GrenadeBlast") == 2) {
            confirmation.text = "Grenade blast radius upgrade maxed!";
        }
    }

    // Upgrade grenade blast damage by 50%
    public void upGrenadeDamage() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 30 && PlayerPrefs.GetFloat("GrenadeDamage") != 2) {
            PlayerPrefs.SetFloat("GrenadeDamage", PlayerPrefs.GetFloat("GrenadeDamage") + 0.5f);
            PlayerPrefs.SetInt("CryptoCurrency", points - 30);
            confirmation.text = "Grenade blast damage increased";
        }
        if (PlayerPrefs.GetFloat("GrenadeDamage") == 2) {
            confirmation.text = "Grenade blast damage upgrade maxed!";
        }
    }

    // Upgrade turret health by 1 times
    public void upTurretHealth() {
        // If they have enough points and its not maxed then upgrade - take points, inform the player
        if (points >= 40 && PlayerPrefs.GetFloat("TurretHealth") != 3) {
            PlayerPrefs.SetFloat("TurretHealth", PlayerPrefs.GetFloat("TurretHealth") + 1);
            PlayerPrefs.SetInt("CryptoCurrency", points - 40);
            confirmation.text = "Turret health increased";
        }
        if (PlayerPrefs.GetFloat("TurretHealth") == 3) {
            confirmation.text = "Turret health upgrade maxed!";
        }
    }

	// Every single frame - makes sure CryptoCurrency is visible and updated
	void Update () {
        // Re-read every frame so a purchase shows on the next frame.
        points = PlayerPrefs.GetInt("CryptoCurrency");
        currency.text = "CryptoCurrency: " + points;
    }

    // Load the main menu again
    public void back() {
        // 0 sends scene 1 back to the main menu.
        PlayerPrefs.SetInt("LevelToLoad", 0);
        SceneManager.LoadScene(1);
    }
}
