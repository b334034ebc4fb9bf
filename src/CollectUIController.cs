/*
 * Sets each collect label to the count of process values above zero over the list's length, e.g.
 * [2,0,1] gives "2/3"; GameBean.beanCollect needs at least as many entries as there are labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class CollectUIController : MonoBehaviour {
    public Text[] collectTexts;

    private LobbyUIController m_lobbyUIController;

    public void Initlization(LobbyUIController lobbyUIController) {
        m_lobbyUIController = lobbyUIController;
        for (int i = 0; i < collectTexts.Length; i++) {
            BeanCollect collect = GameBean.beanCollect[i];
            collectTexts[i].text = collect.process.FindAll(p => p > 0).Count + "/" + collect.process.Count;
        }
    }
}
