using UnityEngine;

// This script attaches to each turret head.
// Start() reads the Skills upgrades - turret range and turret health.
// Update() turns to the nearest enemy in range and shoots it every half second.
// Enemies that touch the turret wear its health down; at 0 it stops and enemies pass it by.
public class Turret : MonoBehaviour {

    // EnemyMove only goes for turrets that are enabled
    public bool turretEnabled = true;

    float range = 20;
    float health = 100;
    float damage = 5;
    float fireRate = 0.5f;
    float nextFire;

    void Start() {
        range *= PlayerPrefs.GetFloat("TurretRange");
        health *= PlayerPrefs.GetFloat("TurretHealth");
    }

    // Shoots the nearest enemy in range
    void Update() {
        if (!turretEnabled || Time.time < nextFire) {
            return;
        }
        Collider target = null;
        foreach (Collider col in Physics.OverlapSphere(transform.position, range)) {
            if (col.tag == "Enemy" && (target == null || Vector3.Distance(col.transform.position, transform.position) < Vector3.Distance(target.transform.position, transform.position))) {
                target = col;
            }
        }
        if (target != null) {
            nextFire = Time.time + fireRate;
            transform.rotation = Quaternion.LookRotation(target.transform.position - transform.position);
            target.GetComponent<Enemy>().TakeDamage(damage);
        }
    }

    // Enemies that reach the turret damage it and are removed
    void OnTriggerEnter(Collider col) {
        if (col.tag == "Enemy") {
            health -= 20;
            col.GetComponent<Enemy>().BaseDie();
            if (health <= 0) {
                turretEnabled = false;
            }
        }
    }
}
