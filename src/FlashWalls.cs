using System.Collections;
using System.Collections.Generic;
using UnityEngine;

// This script attatches to the game walls.
// Main features: Flashes red when base is under attack. Uses a coroutine to determine the amount of flashes.
public class FlashWalls : MonoBehaviour {

    // Stores the materials
    public Material Red;
    public Material Blue;

    // Stores the walls
    public Renderer[] walls;

	void Start () {

	}

    // Flashes the wall colour from blue to red to blue x times. Passed an amount.
    public void FlashRed(int duration) {
        // Each call starts its own coroutine. BaseScript calls this every stay step, so flashes
        // overlap.
        StartCoroutine(oneFlash(duration));
    }

    // Changes walls to red
    public void RedWalls() {
        foreach (Renderer wall in walls) {
            wall.sharedMaterial = Red;
        }
    }

    // Changes walls to blue
    public void BlueWalls() {
        foreach (Renderer wall in walls) {
            wall.sharedMaterial = Blue;
        }
    }

    // Determiens how many times the walls should flash. Time can be changed.
    IEnumerator oneFlash(int duration) {
        // Each pass takes 1s, so duration 3 flashes for 3s.
        for (int i = 0; i < duration; i++) {
            foreach (Renderer wall in walls) {
                wall.sharedMaterial = Red;
            }
            yield return new WaitForSeconds(0.5f);
            foreach (Renderer wall in walls) {
                wall.sharedMaterial = Blue;
            }
            yield return new WaitForSeconds(0.5f);
        }
    }

    void Update () {

    }
}
