// Replacement for DG.Tweening.Ease (DOTween is not served): the eases the game names; all run linear.
namespace DG.Tweening
{
    public enum Ease
    {
        OutBack,
        InBack,
        InOutBack,
        InOutQuad
    }
}
