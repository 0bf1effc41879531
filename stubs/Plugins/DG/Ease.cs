// Stands in for DOTween's Ease: the ease curves (the one called).
namespace DG.Tweening
{
    public enum Ease
    {
        Linear,
    }
}
