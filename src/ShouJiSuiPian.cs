/*
 * Returns a pooled particle effect to the spawn pool once it stops playing after being enabled;
 * OnEnable restarts the particles on reuse, and the first enable skips Play because Start has not
 * yet cached the ParticleSystem.
 */
using UnityEngine;

public class ShouJiSuiPian : MonoBehaviour {
    private ParticleSystem partical;
    private bool isplay = false;

    void OnEnable() {
        isplay = true;
        if (partical) {
            partical.Play();
        }
    }

    void OnDisable() {
        isplay = false;
    }
	
	void Start () {
	    partical = this.GetComponent<ParticleSystem>();
	}
	
	// Update is called once per frame
	void Update () {
        if (isplay && !partical.isPlaying) {
            BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(this.gameObject);
        }
	}
}
