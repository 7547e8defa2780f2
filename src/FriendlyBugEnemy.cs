using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the Ladybug enemies. Not used since providing a feature in Finale Combat turret upgrades.
// Die() plays an explosion and removes the ladybug
// TakeDamage(amount) is the function that reduces the health to 0 and kills them
// BaseDie() removes the ladybug without an explosion
public class FriendlyBugEnemy : MonoBehaviour {

    public GameObject explosion;
    public GameObject[] drops;

    GameObject player;
    public float health = 20.0f;

    // Ladybug dissapears after 15 seconds
    int timeAlive = 15;

    IEnumerator deathCount() {
        yield return new WaitForSeconds(timeAlive);
        Die();
    }

    void Start() {
        player = GameObject.Find("FPSController");
        StartCoroutine(deathCount());
    }

    // Ladybug take damage
    public void TakeDamage(float amount) {
        health -= amount;
        // If they die pay the player, count a kill and call Die()
        if (health <= 0.0f) {
            // Pays and counts a kill the same way Enemy does.
            player.GetComponent<Shoot>().Pay(15);
            player.GetComponent<Shoot>().kills++;
            Die();
        }
    }

    void Die() {
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    // Different death - no explosion, doesnt pay, increase kills
    public void BaseDie() {
        // Unlike Die, spawns no explosion.
        Destroy(this.gameObject);
    }
}
