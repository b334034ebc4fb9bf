// Stand-in for Spine.Unity.SkeletonAnimation (a renderer, not rebuilt): keeps the named animation and logs its restart.
using UnityEngine;

namespace Spine.Unity
{
    public class SkeletonAnimation : MonoBehaviour
    {
        public string AnimationName = string.Empty;
        public bool loop;

        public void Reset()
        {
            Debug.Log(name + " plays " + AnimationName + (loop ? " (loop)" : string.Empty));
        }
    }
}
