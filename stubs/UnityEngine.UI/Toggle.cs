// Stand-in for UnityEngine.UI.Toggle: a new isOn turns the group's other toggles off, then fires onValueChanged.
using System;

namespace UnityEngine.UI
{
    public class Toggle : MonoBehaviour
    {
        public class ToggleEvent
        {
            private Action<bool> m_calls;

            public void AddListener(Action<bool> call)
            {
                m_calls += call;
            }

            public void Invoke(bool value)
            {
                if (m_calls != null)
                {
                    m_calls(value);
                }
            }
        }

        public ToggleGroup group;
        public ToggleEvent onValueChanged = new ToggleEvent();
        private bool m_isOn;

        public bool isOn
        {
            get { return m_isOn; }
            // Unity keeps a group's last toggle on unless the group allows switch-off. This setter
            // never refuses.
            set
            {
                if (m_isOn == value)
                {
                    return;
                }
                m_isOn = value;
                if (value && group != null)
                {
                    group.NotifyToggleOn(this);
                }
                onValueChanged.Invoke(value);
            }
        }
    }
}
