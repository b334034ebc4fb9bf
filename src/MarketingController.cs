/*
 * Scene-wide singleton, set in Awake, that opens shop and offer panels and handles paid unlocks.
 * unlock asks the billing service to charge first. When the payment fails, it shows a prompt
 * through BearMainController and returns; otherwise the product number picks the reward.
 */
using UnityEngine;

public class MarketingController : MonoBehaviour {
    public enum MarketId {
        prop
    }

    public static MarketingController Instance;

    public int[] isOn = new int[22];   // 服务器开关

    public GameObject[] bearPanels;
    public GameObject[] petPanels;
    public GameObject goldShop, diamondShop, propPanel;

    void Awake() {
        Instance = this;
    }

    public void OpenBearPanel(int id) {
        // id must lie within bearPanels. The panel is only activated here and never hidden.
        bearPanels[id].SetActive(true);
    }

    public void OpenPetPanel(int id) {
        petPanels[id].SetActive(true);
    }

    public void OpenGoldShop() {
        goldShop.SetActive(true);
    }

    public void OpenDiamondShop() {
        diamondShop.SetActive(true);
    }

    public void ShowBuy(MarketId id) {
        propPanel.SetActive(true);
    }

    public void unlock(int product) {
        if (!Billing.BillingStandIn.Pay(product)) {
            BearMainController.s_bearMainController.PromptOptionInfomationControllerMemory.ShowPromptText("支付失败");
            return;
        }
        // The product number picks the reward: 0 and 1 unlock through DataBeanMenuUI with VIP
        // arguments 1 and 3, and 3 passes 2 to the lobby UI's togglePlayerWithVip. Other numbers
        // match no case.
        switch (product) {
            case 0:
                DataBeanMenuUI.Instance.UnlockPlayerWithVIP(1);
                break;
            case 1:
                DataBeanMenuUI.Instance.UnlockPlayerWithVIP(3);
                break;
            case 3:
                LobbyUIController.s_lobbyUIController.togglePlayerWithVip(2);
                break;
        }
    }
}
