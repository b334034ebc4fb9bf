/*
 * Fills one daily-mission row from the data and from the state stored at the same index in
 * GameBean.beanDayMission. The award button is shown only when that state is 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemRenwuControl : MonoBehaviour {
    public Text desText;
    public Text stateText;
    public GameObject awardButton;

    public void setData(DataDayMission data, int index) {
        int state = GameBean.beanDayMission[index].state;
        desText.text = data.des;
        stateText.text = state.ToString();
        awardButton.name = index.ToString();   // awardRenwu 解析按钮名
        awardButton.SetActive(state == 1);
    }
}
