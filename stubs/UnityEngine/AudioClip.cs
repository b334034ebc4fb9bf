// Stand-in for UnityEngine.AudioClip: a blank placeholder clip, known by its name.
namespace UnityEngine
{
    public class AudioClip : Object
    {
    }
}
