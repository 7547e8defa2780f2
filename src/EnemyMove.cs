using UnityEngine;

// This script attatches to the enemy zombies.
// Start() assigns game objects.
// OnTrigggerEnter() damages the player
// FixedUpdate() checs if turret, player or base is within the distance and chooses to rotate and move towards them.
public class EnemyMove : MonoBehaviour {

    Transform Player;
    Transform castle;
    Transform TurretR;
    Transform TurretL;

    float MoveSpeed;
    /// <summary>
    /// Turrets attract from twice this distance (20), the player from 10.
    /// </summary>
    float MaxDist = 10;

    // For Final Combat - chance for enemies to fly
    bool canFly;

    void Start () {
        //Sets the transforms that the enemys react to - turrets, player
        TurretR = GameObject.Find("TurretR/Turret Head").GetComponent<Transform>();
        TurretL = GameObject.Find("TurretL/Turret Head").GetComponent<Transform>();
        castle = GameObject.Find("MovePoint").GetComponent<Transform>();
        // Distance per physics step, because Translate runs in FixedUpdate. At the default 50Hz
        // this is 4 to 10 units per second.
        MoveSpeed = UnityEngine.Random.Range(0.08f, 0.2f);
        Player = GameObject.Find("FPSController").GetComponent<Transform>();
    }
    
    // If they hit player - take off health, and kill this enemy
    void OnTriggerEnter(Collider col) {
        if (col.transform.tag == "Player") {
            // Removed through BaseDie, so contact gives no pay or kill.
            col.GetComponent<Shoot>().TakeDamage(21);
            GetComponent<Enemy>().BaseDie();
        }
    }

    // Tracks Turret, player or base and moves enemy towards the target
    void FixedUpdate() {

        // If in distance of the turret move and rotate towards
        if (!Player.GetComponent<Shoot>().dead && Vector3.Distance(TurretR.position, transform.position) < MaxDist * 2 && TurretR.gameObject.GetComponent<Turret>().turretEnabled) {
            Vector3 direction = (TurretR.position - transform.position);
            if (!canFly) {
                // With y zeroed, the enemy turns only around the vertical axis.
                direction.y = 0;
            }
            // Slerp by 0.1 per step gives a gradual turn, not a snap.
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        }
        // If in distance of the turret move and rotate towards
        else if (!Player.GetComponent<Shoot>().dead && Vector3.Distance(TurretL.position, transform.position) < MaxDist * 2 && TurretL.gameObject.GetComponent<Turret>().turretEnabled) {
            Vector3 direction = (TurretL.position - transform.position);
            if (!canFly) {
                direction.y = 0;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        }
        // Last : If in distance of the player - move towards and kill.
        else if (Vector3.Distance(Player.position, transform.position) < MaxDist && !Player.GetComponent<Shoot>().dead) {
            Vector3 direction = (Player.position - transform.position);
            if (!canFly) {
                direction.y = 0;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        } 
        // Finally, if none - Base, if just stick to base.
        else if (!Player.GetComponent<Shoot>().dead) {
            Vector3 direction = (castle.position - transform.position);
            if (!canFly) {
                direction.y = 0;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        }

        // If dead go towards the base these conditions overwrite everything except base bieng dead
        if (Player.GetComponent<Shoot>().dead) {
            Vector3 direction = (castle.position - transform.position);
            if (!canFly) {
                direction.y = 0;
            }
            transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(direction), 0.1f);
            transform.Translate(0, 0, MoveSpeed);
        }
    }
}
