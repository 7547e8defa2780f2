using UnityEngine;
using UnityEngine.UI;


/* This script handles the player entering the base.
 * Final Combat Update:
 *  - Player can pay cryptocurrency to heal 100%, resupply ammo, resupply grenades.
 *  - Can ONLY buy when player is inside trigger collider.
 *  - Can "steal" energy boxes droppped from enemies.
 *  - Can attack enemies inside base.
 *  - Flashing red walls to indicate the base being under attack.
 */
public class BaseScript : MonoBehaviour {

    public GameObject player;

    // Steals CryptoCurrency
    public ParticleSystem Dollars; 
    public float sellAmount = 60;

    // The slider + health
    public Slider BaseSlider;
    float baseHealth = 100f;

    // The walls
    public GameObject Grids;

    // in order to buy stuff stand in a trigger
    public GameObject buy;
    /// <summary>
    /// Starts true, so buying works before the first trigger event.
    /// </summary>
    bool inTrigger = true;
    
    void Start () {

    }

    // The two features of the base - trigger
    // 1. Steal CryptoCurrency energy boxes
    // 2. Attack enemies that enter - basically turrets
    void OnTriggerStay(Collider col){
		// OnTriggerStay fires every physics step while objects overlap. The box is destroyed on
		// the first step F is not held, so it pays only once.
		if (col.transform.tag == "MoveCube") {
            // If not holding down F
            if(!Input.GetKey(KeyCode.F)){
                player.GetComponent<Shoot>().Pay(sellAmount);
                player.GetComponent<Shoot>().chaching.Play(); 
                Instantiate(Dollars, col.transform.position, col.transform.rotation);
                Destroy(col.gameObject);
            }
        }
        if (col.transform.tag == "Enemy") {
            col.GetComponent<Enemy>().BaseDie();
            Grids.GetComponent<FlashWalls>().FlashRed(1);
            // 10 per enemy, so 10 enemies reaching the base empty it from 100.
            baseHealth -= 10;
        }
        if (col.transform.tag == "Player") {
            buy.SetActive(true);
            inTrigger = true;
        }
    }

    // For buy section
    void OnTriggerExit(Collider col) {
        if (col.transform.tag == "Player") {
            buy.SetActive(false);
            inTrigger = false;
        }
    }

    void Update () {
        // Reset to red walls when dead
        if (player.GetComponent<Shoot>().dead) {
            buy.SetActive(false);
            Grids.GetComponent<FlashWalls>().RedWalls();
        }
        
        if (inTrigger) {
            // 1 - 100% health cost = 100 bits 
            if (Input.GetKeyDown("1") && player.GetComponent<Shoot>().bits >= 100 && player.GetComponent<Shoot>().health < 100) {
                player.GetComponent<Shoot>().bits -= 100;
                player.GetComponent<Shoot>().resetHealth();
            }
            // 2 - 100 bullets = 200 bits
            else if (Input.GetKeyDown("2") && player.GetComponent<Shoot>().bits >= 200) {
                player.GetComponent<Shoot>().bits -= 200;
                player.GetComponent<Shoot>().totalAmmo += 100;
            }
            // 3 - refill grenades = 500 bits
            else if (Input.GetKeyDown("3") && player.GetComponent<Shoot>().bits >= 500 && player.GetComponent<Shoot>().grenades != player.GetComponent<Shoot>().maxGrenades) {
                player.GetComponent<Shoot>().bits -= 500;
                player.GetComponent<Shoot>().grenades = player.GetComponent<Shoot>().maxGrenades;
            }
        }
        
        // Update the slider of the base health as well
        BaseSlider.value = baseHealth;
        
        // If it reaches 0 then die
        if(baseHealth <= 0){
            // Called every frame while health stays at or below 0.
            player.GetComponent<Shoot>().Dead();
        }
    }
}
