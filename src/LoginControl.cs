/*
 * Shows the login-reward panel only when GameBean.isReward is 1 and shows the day number. It then
 * records the current date as the last login.
 */
using UnityEngine;
using UnityEngine.UI;

public class LoginControl : MonoBehaviour {
    public GameObject loginPanel;
    public Text dayText;

    public void setData() {
        loginPanel.SetActive(GameBean.isReward == 1);
        // The count is shown plus one, so a login count of 0 reads as day 1.
        dayText.text = "第" + (GameBean.player_loginCount + 1) + "天";
        GameBean.player_lastLoginTime = GameBean.getStringDate();   // initLoginData 下次启动时读取
    }
}
