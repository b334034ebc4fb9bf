// Stand-in for UnityEngine.MonoBehaviour: Awake, OnEnable, Start, Update, OnDisable and OnDestroy are found by name, as
// Unity finds them; coroutines and Invoke run in EngineLoop's frames.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Component
    {
        internal bool m_awake;
        internal bool m_started;
        private bool m_gone;

        internal void ActiveChanged(bool active)
        {
            if (m_gone)
            {
                return;
            }
            if (active)
            {
                if (!m_awake)
                {
                    m_awake = true;
                    EngineLoop.Call(this, "Awake");
                }
                EngineLoop.Call(this, "OnEnable");
            }
            else
            {
                if (m_awake)
                {
                    EngineLoop.Call(this, "OnDisable");
                }
                EngineLoop.StopCoroutines(this);
            }
        }

        internal void Destroyed()
        {
            if (m_gone)
            {
                return;
            }
            if (m_awake && gameObject.activeInHierarchy)
            {
                EngineLoop.Call(this, "OnDisable");
            }
            if (m_awake)
            {
                EngineLoop.Call(this, "OnDestroy");
            }
            m_gone = true;
            EngineLoop.Forget(this);
        }

        /// <summary>
        /// Returns nothing here; Unity's StartCoroutine returns a Coroutine handle.
        /// </summary>
        public void StartCoroutine(IEnumerator routine)
        {
            EngineLoop.StartCoroutine(this, routine);
        }

        public void Invoke(string methodName, float time)
        {
            EngineLoop.Invoke(this, methodName, time);
        }

        public void CancelInvoke(string methodName)
        {
            EngineLoop.CancelInvoke(this, methodName);
        }
    }
}
