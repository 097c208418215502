/*
 * Builds a Color from channel values from 0 to 255, dividing each by 255.
 */
using UnityEngine;

public static class ColorsManager
{
    public static Color GetHexColor(int r, int g, int b, int a)
    {
        return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
    }
}
