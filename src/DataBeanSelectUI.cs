/*
 * Writes the save's guan states onto the level map's labels and the current zhang's chest
 * progress; init must run first, because the lobby waits on s_dataBeanSelectUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class DataBeanSelectUI : MonoBehaviour {
    public static DataBeanSelectUI s_dataBeanSelectUI;

    public Transform[] map;   // 每章一个节点，每关一个子节点（带 Text）
    public GameObject bagEff;
    public Text chestText;

    public void init() {
        s_dataBeanSelectUI = this;
    }

    public void setMapData() {
        for (int i = 0; i < map.Length; i++) {
            for (int j = 0; j < map[i].childCount; j++) {
                // Child j of zhang node i shows beanZhang[i].guan[j].state, so each zhang in the
                // save needs at least as many guan as its node has children.
                map[i].GetChild(j).GetComponent<Text>().text = GameBean.beanZhang[i].guan[j].state.ToString();
            }
        }
        LobbyUIController.s_lobbyUIController.SetSelectEffect();
    }

    public void setChestsProcess() {
        BeanZhang zhang = GameBean.beanZhang[GameBean.zhangIndex];
        // Guan with a state above 0 count as done; 5 of 12 done with boxes {0,1,0} reads "5/12
        // 0_1_0".
        int done = zhang.guan.FindAll(g => g.state > 0).Count;
        chestText.text = done + "/" + zhang.guan.Count + " " + string.Join("_", zhang.boxState);
    }
}
