/*
 * Static instance keeping the current suit theme, either the default or the moon theme.
 */
using UnityEngine;

public class SuitsManager : MonoBehaviour
{
    public static SuitsManager _SM;

    public enum SuitTheme
    {
        DEFAULT,
        MOON
    }

    public SuitTheme currentTheme;

    void Awake()
    {
        _SM = this;
    }

    public void SetCurrentTheme(SuitTheme theme)
    {
        currentTheme = theme;
    }
}
