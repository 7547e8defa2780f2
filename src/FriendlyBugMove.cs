using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the game manager Enemy object.
// Not used since providing a feature in Finale Combat turret upgrades.
// Also has the coroutine used to find enemies and smooth the animations.
public class FriendlyBugMove : MonoBehaviour {

    Transform Player;
    float MoveSpeed;
    bool canFly;
    Transform target;

    bool enemiesExist;
    bool canCheckAgain = true;
    
    void Start () {
        //Sets the transforms that the enemys react to - turrets, player
        MoveSpeed = UnityEngine.Random.Range(0.2f, 0.3f);
        Player = GameObject.Find("FPSController").GetComponent<Transform>();
        GetComponent<Animator>().SetBool("isIdle", true);
    }

    // Checks for enemies every half second
    void Update() {
        // The flag keeps only one check coroutine running, so scans happen every 0.5s and not
        // every frame.
        if(canCheckAgain) {
            canCheckAgain = false;
            StartCoroutine(check());
        }
    }

    // Around self, radius = 200, picks tag 'Enemy'
    IEnumerator check() {
        CheckEnemies(transform.position, 200);
        Debug.Log("works");
        yield return new WaitForSeconds(0.5f);
        canCheckAgain = true;
    }

    // floats and checks if it jits enemy or not
    void CheckEnemies(Vector3 center, float radius) {
        // Any collider in range counts, not only enemies. The target null test covers the case
        // with no enemy.
        Collider[] hitColliders = Physics.OverlapSphere(center, radius);
        int i = 0;
        if (hitColliders.Length == 0) {
            enemiesExist = false;
        }
        else {
            enemiesExist = true;
        }
        while (i < hitColliders.Length){
			if(hitColliders[i].tag == "Enemy") {
                // The last enemy in the array wins, not the nearest. target keeps its old value
                // when none is found.
                target = hitColliders[i].GetComponent<Transform>();
			}
			i++;
		}
    }
    
    // If the bugs hit anything that is tagged "Enemy" destroy that enemy aswell as themselves
    void OnTriggerEnter(Collider col) {
        if (col.transform.tag == "Enemy") {
            // 1000 damage exceeds enemy health, so one touch kills the enemy.
            col.GetComponent<Enemy>().TakeDamage(1000);
            GetComponent<FriendlyBugEnemy>().BaseDie();
        }
    }

    // Tracks the target enemy and moves towards it
    void FixedUpdate() {
        // Change between idle and run animations depending on if they are seeing a target
        // If no enemies run idle
        if (!enemiesExist || target == null) {
            GetComponent<Animator>().SetBool("isIdle", true);
        }
        // If enemies exist then track - move towards
        else{
            GetComponent<Animator>().SetBool("isIdle", false);
            Vector3 direction = (target.position - transform.position);
            if (!canFly) {
                direction.y = 0;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        }

        // If the player is dead remove the bug
        if (Player.GetComponent<Shoot>().dead) {
            GetComponent<FriendlyBugEnemy>().BaseDie();
        }
    }
}
