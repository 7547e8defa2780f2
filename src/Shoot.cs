using System.Collections;
using UnityEngine;

// This script attaches to the player (FPSController).
// Holds the player's health, bits, ammo, grenades and kills - the other scripts read and change these.
// Update() shoots while Fire1 is held, hits with melee on V and throws a grenade on G.
// The Skills upgrades are read in Start() - damage, melee damage, fire rate and start ammo.
// Dead() ends the game and shows the end screen.
public class Shoot : MonoBehaviour {

    // Sounds for selling energy boxes and a new wave
    public AudioSource chaching;
    public AudioSource alarm;

    // Prefabs for the bullet shells and the thrown grenade
    public GameObject Shell;
    public GameObject Grenade;

    // Shown when the player dies
    public GameObject endScreen;

    public bool dead;
    public float bits;
    public float health = 100;
    public int totalAmmo;
    public int grenades = 3;
    public int maxGrenades = 3;
    public int kills;
    public bool canPowerUp = true;

    float damage = 5;
    float meleeDamage = 10;
    float fireRate = 0.25f;
    float nextFire;
    float range = 100;

    // Applies the upgrades bought in the Skills scene
    void Start() {
        damage *= PlayerPrefs.GetFloat("ShootDamageMult");
        meleeDamage *= PlayerPrefs.GetFloat("MeleeDamageMult");
        fireRate /= PlayerPrefs.GetFloat("FireRate");
        totalAmmo = (int)(100 * PlayerPrefs.GetFloat("StartAmmo"));
    }

    // Shoot, melee and grenade controls - none once dead
    void Update() {
        if (dead) {
            return;
        }
        // Hold Fire1 to keep shooting at the fire rate
        if (Input.GetButton("Fire1") && totalAmmo > 0 && Time.time >= nextFire) {
            nextFire = Time.time + fireRate;
            Fire();
        }
        // V hits every enemy within 2 units in front
        if (Input.GetKeyDown("v")) {
            foreach (Collider col in Physics.OverlapSphere(transform.position + transform.forward, 1)) {
                if (col.tag == "Enemy") {
                    col.GetComponent<Enemy>().TakeDamage(meleeDamage);
                }
            }
        }
        // G throws a grenade from in front of the player
        if (Input.GetKeyDown("g") && grenades > 0) {
            grenades--;
            Instantiate(Grenade, transform.position + transform.forward, transform.rotation);
        }
    }

    // One shot - damages the enemy or ladybug it hits and drops a shell
    void Fire() {
        totalAmmo--;
        Instantiate(Shell, transform.position, transform.rotation);
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, range)) {
            if (hit.collider.GetComponent<Enemy>() != null) {
                hit.collider.GetComponent<Enemy>().TakeDamage(damage);
            }
            else if (hit.collider.GetComponent<FriendlyBugEnemy>() != null) {
                hit.collider.GetComponent<FriendlyBugEnemy>().TakeDamage(damage);
            }
        }
    }

    // Adds bits to the player
    public void Pay(float amount) {
        bits += amount;
    }

    // Takes health, and at 0 the player dies
    public void TakeDamage(float amount) {
        health -= amount;
        if (health <= 0) {
            Dead();
        }
    }

    // Back to full health - bought in the base
    public void resetHealth() {
        health = 100;
    }

    // Ends the game - called once or many times it ends the same
    public void Dead() {
        dead = true;
        endScreen.SetActive(true);
    }

    // No more power ups for 30 seconds
    public void powerupCool() {
        canPowerUp = false;
        StartCoroutine(cooldown());
    }

    IEnumerator cooldown() {
        yield return new WaitForSeconds(30);
        canPowerUp = true;
    }
}
