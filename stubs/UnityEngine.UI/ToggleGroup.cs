// Stand-in for UnityEngine.UI.ToggleGroup: its toggles are the children of its object that name it as their group.
namespace UnityEngine.UI
{
    public class ToggleGroup : MonoBehaviour
    {
        internal void NotifyToggleOn(Toggle on)
        {
            for (int i = 0; i < transform.childCount; i++)
            {
                Toggle toggle = transform.GetChild(i).GetComponent<Toggle>();
                if (toggle != null && toggle != on && toggle.group == this && toggle.isOn)
                {
                    toggle.isOn = false;
                }
            }
        }
    }
}
