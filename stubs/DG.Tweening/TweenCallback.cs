// Replacement for DG.Tweening.TweenCallback (DOTween is not served).
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
