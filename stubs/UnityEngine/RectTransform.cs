// Stand-in for UnityEngine.RectTransform: anchors sit at the centre, so anchoredPosition is the local x and y.
namespace UnityEngine
{
    public class RectTransform : Transform
    {
        public Vector2 anchoredPosition
        {
            get { return localPosition; }
            set { localPosition = new Vector3(value.x, value.y, localPosition.z); }
        }
    }
}
