// Stand-in for UnityEngine.WaitForEndOfFrame: the coroutine goes on at the next frame.
namespace UnityEngine
{
    public class WaitForEndOfFrame
    {
    }
}
