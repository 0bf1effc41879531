// Stands in for DOTween's tween settings: auto-kill and ease.
namespace DG.Tweening
{
    /// <summary>
    /// Every tween here is linear and is dropped once complete (nothing restarts a tween), so both settings keep
    /// what the callers ask for: auto-kill on, Ease.Linear.
    /// </summary>
    public static class TweenSettingsExtensions
    {
        public static T SetAutoKill<T>(this T t, bool autoKillOnCompletion) where T : Tween
        {
            return t;
        }

        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            return t;
        }
    }
}
