/*
 * Fills one achievement row: the data's description, and the state of the GameBean.beanChengjiu
 * entry whose id matches the data's id.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemChengjiuControl : MonoBehaviour {
    public Text desText;
    public Text stateText;

    public void setData(DataChengjiu data) {
        desText.text = data.des;
        stateText.text = GameBean.beanChengjiu.Find(c => c.id == data.id).state.ToString();
    }
}
