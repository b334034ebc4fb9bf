/*
 * Shows a floating damage number on a pooled object: IniFunc resets its state and puts showString
 * into the Text, and Update then fades the text and moves it upward until it goes back to the
 * spawn pool.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UnderAttackFont : MonoBehaviour {
    public GameObject attNum;

    public string showString;
    private Text attNumText;
    private float timer = 0;
    private float moveY;
    private bool isDes = false;
    private float alpha=1;

    public void IniFunc() {
        alpha = 1;
        isDes = false;
        moveY = transform.position.y;
        showAttNum();
    }

    /// <summary>
    /// 创建伤害数字
    /// </summary>
    private void showAttNum()
    {
        attNumText = GetComponent<Text>();

        attNumText.text = showString;
       
    }

    private void DestroyMe() {
        BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(this.gameObject);
    }
    // Update is called once per frame
    void Update()
    {
        // Nothing animates until IniFunc has fetched the Text component.
        if (attNumText == null)
        {
            return;   
        }
        alpha -= Time.deltaTime;
        attNumText.color = new Color(1, 1, 1, alpha);

        moveY += Time.deltaTime;
        this.transform.position = new Vector3(this.transform.position.x, moveY, transform.position.z);
        timer += Time.deltaTime;
        // After 0.8 seconds alpha has fallen from 1 to about 0.2 and the text has risen 0.8 units;
        // colour and timer are reset before despawning so the next reuse starts opaque, and isDes
        // stops a second despawn until IniFunc clears it.
        if (timer >= 0.8f && isDes==false)
        {
            isDes = true;
            attNumText.color = new Color(1, 1, 1, 1);
            timer = 0;
            BearMainController.s_bearMainController.SpawnPoolManagerControllerMemory.DespawnObject(this.gameObject);
        }
    }
}
