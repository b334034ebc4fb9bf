/*
 * Scene singleton, set in Awake, whose only action activates the power shop.
 */
using UnityEngine;

public class Shop : MonoBehaviour {
    public static Shop Instance;

    public GameObject powerShop;

    void Awake() {
        Instance = this;
    }

    public void OpenPowerShop() {
        powerShop.SetActive(true);
    }
}
