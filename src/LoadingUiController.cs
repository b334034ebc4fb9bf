using UnityEngine;

public class LoadingUiController : MonoBehaviour
{
    public GameObject loadingUI;
    public int stepCount = 1;
    private int m_step;

    /// <summary>
    /// The loading screen's next step; it hides at its last.
    /// </summary>
    public void NextStep()
    {
        m_step++;
        if (m_step >= stepCount)
        {
            loadingUI.SetActive(false);
        }
    }
}
