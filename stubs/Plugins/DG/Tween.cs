// Stands in for DOTween's Tween: the base of every tween, with its completion callback.
namespace DG.Tweening
{
    public abstract class Tween
    {
        public TweenCallback onComplete;
    }
}
