/*
 * Shows one guide step at a time: OpenGuide opens a step only when its number equals
 * GameBean.curGuideId, and NextStep hides that step and moves curGuideId on by one. open is -1
 * while no step is showing, which makes NextStep do nothing.
 */
using UnityEngine;

public class GuideController : MonoBehaviour {
    public static GuideController Instance;

    public GameObject[] steps;

    private int open = -1;

    void Awake() {
        Instance = this;
    }

    public void OpenGuide(GuideNum num) {
        if ((int)num == GameBean.curGuideId) {
            open = (int)num;
            steps[open].SetActive(true);
        }
    }

    public void NextStep() {
        if (open >= 0) {
            steps[open].SetActive(false);
            GameBean.curGuideId++;
            open = -1;
        }
    }
}
