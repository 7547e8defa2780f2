using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the energy boxes which are droppped from enemies.
// Start() starts a coroutine for counting down.
// Script is important because many enemies could die at once meaning there could be hundreds of energy boxes on 
// the map. So after a while they automatically dissapear.
public class CashBlock : MonoBehaviour {

    float timeToDisable;
    public float timeToDrop = 30;

    // Passed the energy boxes and assigns a dissapear time and calls the countdown coroutine.
    void Start() {
        // With timeToDrop 30, the collider turns off at 30s and the box is destroyed 35s later, at
        // 65s.
        timeToDisable = timeToDrop + 5;
        StartCoroutine(timer());
    }

    // Countdown - can be altered.
    // Turns off the ability to be collected, destroys the box.
    IEnumerator timer() {
        yield return new WaitForSeconds(timeToDrop);
        // Needs a BoxCollider on this object. With it off, the base trigger no longer sees the
        // box.
        gameObject.GetComponent<BoxCollider>().enabled = false;
        yield return new WaitForSeconds(timeToDisable);
        Destroy(gameObject);
    }

    // Overwrote script
    void Update() {

    }
}
