// Stand-in for UnityEngine.ParticleSystem: plays for duration seconds, from when it is enabled (play on awake) or Play().
namespace UnityEngine
{
    public class ParticleSystem : MonoBehaviour
    {
        public float duration = 1.0f;
        private float m_startTime;

        public bool isPlaying { get { return Time.time - m_startTime < duration; } }

        void OnEnable()
        {
            Play();
        }

        public void Play()
        {
            m_startTime = Time.time;
        }
    }
}
