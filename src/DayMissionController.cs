/*
 * Connects the lobby's renwu and chengjiu lists to the save: Initlization stores the lobby and
 * sets the static instance, Init fills the lists and the huoyue slider, and InitRedTip shows or
 * hides the red dot found by name under b_renwu.
 */
using UnityEngine;

public class DayMissionController : MonoBehaviour {
    public static DayMissionController s_dayMissionController;

    private LobbyUIController m_lobbyUIController;

    public void Initlization(LobbyUIController lobbyUIController) {
        m_lobbyUIController = lobbyUIController;
        s_dayMissionController = this;
    }

    public void Init() {
        m_lobbyUIController.initRenwuChengjiu();
        // The slider runs from 0 to 1, so a huoyue of 50 gives 0.5 and 100 fills it.
        m_lobbyUIController.huoyueJindu.value = GameBean.player_huoyue / 100f;
    }

    /// <summary> 任务按钮红点：有可领取（state 1）的任务或成就时显示 </summary>
    public void InitRedTip() {
        bool red = GameBean.beanDayMission.Exists(m => m.state == 1) || GameBean.beanChengjiu.Exists(c => c.state == 1);
        m_lobbyUIController.b_renwu.transform.Find("red").gameObject.SetActive(red);
    }
}
