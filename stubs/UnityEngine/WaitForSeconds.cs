// Stand-in for UnityEngine.WaitForSeconds.
namespace UnityEngine
{
    public class WaitForSeconds
    {
        internal float m_seconds;

        public WaitForSeconds(float seconds)
        {
            m_seconds = seconds;
        }
    }
}
