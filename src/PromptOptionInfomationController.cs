/*
 * Shows a prompt by activating its panel and setting the given text.
 */
using UnityEngine;
using UnityEngine.UI;

public class PromptOptionInfomationController : MonoBehaviour
{
    public GameObject promptPanel;
    public Text promptText;

    public void ShowPromptText(string text)
    {
        promptPanel.SetActive(true);
        promptText.text = text;
    }
}
