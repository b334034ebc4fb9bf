using UnityEngine;

public class LoadingUiController : MonoBehaviour
{
    public GameObject loadingUI;

    /// <summary>
    /// The loading screen's next step: the lobby's start, at which it hides.
    /// </summary>
    public void NextStep()
    {
        loadingUI.SetActive(false);
    }
}
