// Stand-in for UnityEngine.UI.Image: a blank placeholder picture.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
    }
}
