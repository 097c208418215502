// Stand-in for the easing script the project copied in (outside code): the two eases the game calls.
using System;

public static class EasingFunction
{
    public static float Linear(float start, float end, float value)
    {
        return start + (end - start) * value;
    }

    /// <summary>
    /// Penner's back ease in and out: it pulls back before start and overshoots past end.
    /// </summary>
    public static float EaseInOutBack(float start, float end, float value)
    {
        float s = 1.70158f * 1.525f;
        end -= start;
        value *= 2;
        if (value < 1) return end / 2 * (value * value * ((s + 1) * value - s)) + start;
        value -= 2;
        return end / 2 * (value * value * ((s + 1) * value + s) + 2) + start;
    }
}
