using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the thrown grenade prefab.
// Explodes 3 seconds after it is thrown.
// Damages enemies and the player within the blast radius.
public class Grenade : MonoBehaviour {
    
    public GameObject explosion;
    GameObject player;

    // Thrust force
    float thrust = 1000;
    
    void Start () {
        // GrenadeThrow at its cap of 2 gives a force of 2000.
        thrust *= PlayerPrefs.GetFloat("GrenadeThrow");
        player = GameObject.Find("FPSController");
        // Thrust the grenade forwards
        GetComponent<Rigidbody> ().AddForce (transform.forward * thrust);
        // Start the countdown to the explosion
        StartCoroutine(end());
    }

    // Detects if the explosion hits any colliders - enemies or the player.
    void ExplosionDamage(Vector3 center, float radius) {
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        for (int i = 0; i < hitColliders.Length; i++) {
            // damage affected enemies
            if (hitColliders[i].tag == "Enemy") {
                // 30 * GrenadeDamage, up to 60 at the cap.
                hitColliders[i].GetComponent<Enemy>().TakeDamage(30 * PlayerPrefs.GetFloat("GrenadeDamage"));
            }
            else if (hitColliders[i].tag == "Player") {
                // The thrower takes the same damage when inside the blast.
                player.GetComponent<Shoot>().TakeDamage(30 * PlayerPrefs.GetFloat("GrenadeDamage"));
            }
        }
    }

    // Counts down for the 3 seconds since spawned.
    // Sets an explosion object at the place thrown and destroys the thrown object.
    IEnumerator end() {
        yield return new WaitForSeconds(3);
        Instantiate(explosion, this.transform.position, this.transform.rotation);
        // The radius is 10 * GrenadeBlast, up to 20.
        ExplosionDamage(this.transform.position, 10 * PlayerPrefs.GetFloat("GrenadeBlast"));
        Destroy(this.gameObject);
    }

    // Overwrote script - wasnt used
    void Update() {

    }
}
