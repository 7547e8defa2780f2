using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// This script used to be EasySurvival but now named Survival - because of the Final Combat Update.
// Attatched to the game logic object which spawns enemies based on the mode selected.
// Easy mode is the 2nd mode selected, names left the same so the scenes work.
// Uses a coroutine to count down in order to spawn all the enemies.
// Each new wave new enemies have 0.25 more hp, 2 more enemies per wave, speeds up the time between spawn.
// Up to 30 enemies can be alive at one time.
// Know this script isnt efficient but it works :D (sort of)
public class EasySurvival : MonoBehaviour {
    
    public Transform Spawn;
    public GameObject Enemy;
    public GameObject Grids;
    public GameObject player;

    public Text WaveText;

    int totalEnemies;
    int spawnEnemies = 5;
    public int enemiesAlive;
    int enemiesLeftToSpawn;
    public int wave = 1;

    bool end = false;

    float enemyHealth = 20;
    float spawnTime = 1;
    int maxEnemiesAtOnce = 30;

    void Start() {
        StartCoroutine(SpawnOne());
    }

    IEnumerator SpawnOne() {
        // Checked once per wave, so a wave in progress finishes spawning after death.
        while (!player.GetComponent<Shoot>().dead) {
            WaveText.text = "Wave " + wave;
            WaveText.gameObject.SetActive(true);
            yield return new WaitForSeconds(3);
            player.GetComponent<Shoot>().alarm.Play();
            WaveText.gameObject.SetActive(false);

            // This adds up the total enemies
            totalEnemies += spawnEnemies;
            enemiesLeftToSpawn = spawnEnemies;

            // INCREASING DIFFICULTY
            wave++;

            for (int i = 0; i < spawnEnemies; i++) {

                if (enemiesAlive < maxEnemiesAtOnce) {
                    Debug.Log(maxEnemiesAtOnce);
                    enemiesLeftToSpawn--;
                    // x is random in -48..48, and y and z are taken from Spawn.
                    GameObject enemy = Instantiate(Enemy, new Vector3(UnityEngine.Random.Range(-48f, 48f), Spawn.transform.position.y + 1, Spawn.transform.position.z), new Quaternion(0,0,0,0));
                    enemy.GetComponent<Enemy>().health = enemyHealth;
                    enemiesAlive++;
                }
                else {
                    // At the cap of 30, the same slot is retried after waiting spawnTime.
                    i--;
                }

                yield return new WaitForSeconds(spawnTime);
            }

            // Give player time to kill the remaining
            yield return new WaitForSeconds(15);

            spawnEnemies += 2;

            // Drops 0.05 per wave down to a floor of 0.05, reached after about 19 waves.
            if (spawnTime <= 0.05f) {
                spawnTime = 0.05f;
            }
            else {
                spawnTime -= 0.05f;
            }

            // Wave n spawns with 20 + 0.25 * (n - 1) health.
            enemyHealth += 0.25f;
        }
    }

    // Handles the last wave and the works when player dies - adds to CryptoCurrency based on amount of enemies spawned
    void Update() {
        if (player.GetComponent<Shoot>().dead && !end) {
            WaveText.gameObject.SetActive(true);
            PlayerPrefs.SetInt("CryptoCurrency", PlayerPrefs.GetInt("CryptoCurrency") + totalEnemies);
            // The end flag makes the payout happen only once.
            end = true;
        }
    }
}
