using System;
using UnityEngine;

// This script attatches to the enemy zombies.
// Die() updates amount of enemies alive and decides what item to drop - small chance of dropping something interesting.
// TakeDamage(amount) is the function that reduces the health to 0 and kills them if shot.
// BaseDie() is slightly different death, doesnt assign kills and money to player.
public class Enemy : MonoBehaviour {
    
    public GameObject explosion;
    public GameObject[] drops;

    GameObject player;
    GameObject GameLogic;

    public float health = 20.0f;

    void Start () {
        //Sets the GameLogic - could have the survival directly written but thought I would reuse originally
        GameLogic = GameObject.Find("Enemy");
        player = GameObject.Find("FPSController");
    }

    // Enemies take damage
    public void TakeDamage(float amount){
        health -= amount;
        // If they die pay the player, count a kill and ccall the Die()
        if (health <= 0.0f){
            player.GetComponent<Shoot>().Pay(15);
            player.GetComponent<Shoot>().kills++;
            Die();
        }
    }

    void Die() {
        // Decides what gets dropped by random, enemiesalive - 1
        int chance = UnityEngine.Random.Range(0, 40);
        GameLogic.GetComponent<EasySurvival>().enemiesAlive--;
        // Give player health pack
        if (chance < 2) {
            // drops needs at least two entries.
            Instantiate(drops[0], transform.position, transform.rotation);
        }
        // Give player instant screaming bird alarm PowerUp Mine, if they have cool down passed
        else if (chance == 4 && player.GetComponent<Shoot>().canPowerUp) {
            player.GetComponent<Shoot>().powerupCool();
            Instantiate(drops[1], transform.position, transform.rotation);
        }
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }

    // Death at the base - doesnt pay or increase kills, enemiesAlive - 1
    public void BaseDie() {
        GameLogic.GetComponent<EasySurvival>().enemiesAlive--;
        Instantiate(explosion, transform.position, transform.rotation);
        Destroy(this.gameObject);
    }
}
