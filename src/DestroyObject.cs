using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the bullet shells that pop out the gun.
// They will be destroyed 2 seconds after they spawn.
public class DestroyObject : MonoBehaviour {

    void Start() {
        StartCoroutine(remove());
    }

    IEnumerator remove() {
        // Uses scaled time, so pausing timeScale delays removal.
        yield return new WaitForSeconds(2);
        Destroy(this.gameObject);
    }

    void Update() {

    }
}
