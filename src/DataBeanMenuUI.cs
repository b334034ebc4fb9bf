/*
 * Shows the name and level of the chosen bear or pet on the menu, names from the GameData tables
 * and levels from GameBean; init sets Instance and fills in the bear's details.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataBeanMenuUI : MonoBehaviour {
    public static DataBeanMenuUI Instance;

    public Text nameText;
    public Text levelText;
    public GameObject skelUpgrade;

    private LobbyUIController m_lobbyUIController;

    public void init(LobbyUIController lobbyUIController) {
        m_lobbyUIController = lobbyUIController;
        Instance = this;
        setPlayerInfor();
    }

    private void show(string name, int lv) {
        nameText.text = name;
        // A level below 0 shows the locked label; levels otherwise count from 0, so 0 reads
        // "Lv.1".
        levelText.text = lv < 0 ? "未解锁" : "Lv." + (lv + 1);
    }

    public void setPlayerInfor() {
        int id = GameBean.player_selectPlayerID;
        // The id indexes the table list by position, not by the row's id field.
        show(GameData.DATA_PlayerBase[id].name, GameBean.player_Lv[id]);
    }

    public void setPetInfor() {
        int id = GameBean.player_selectPetID;
        show(GameData.DATA_PetBase[id].name, GameBean.player_petLv[id]);
    }

    public void CloseSkelUpgrade() {
        skelUpgrade.SetActive(false);
    }

    /// <summary>
    /// Setting level 0 turns the bear from locked to Lv.1, and it is saved at once; the refresh
    /// then shows the selected bear, which need not be id.
    /// </summary>
    public void UnlockPlayerWithVIP(int id) {
        GameBean.player_Lv[id] = 0;
        BearMainController.s_bearMainController.GameDataControllerMemory.localDataController.SaveLocalBean();
        setPlayerInfor();
    }
}
