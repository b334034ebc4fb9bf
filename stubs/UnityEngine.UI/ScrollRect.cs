// Stand-in for UnityEngine.UI.ScrollRect.
namespace UnityEngine.UI
{
    public class ScrollRect : MonoBehaviour
    {
        /// <summary>
        /// Unlike Unity, unlinked from normalizedPosition.y.
        /// </summary>
        public float verticalNormalizedPosition;
        public Vector2 normalizedPosition;
    }
}
