/*
 * Internal tween contract: TweenValue takes a float percentage, alongside duration, time-scale and
 * target checks.
 */
namespace TMPro
{
    internal interface ITweenValue
    {
        void TweenValue(float floatPercentage);

        bool ignoreTimeScale { get; }

        float duration { get; }

        bool ValidTarget();
    }
}
