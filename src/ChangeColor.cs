/*
 * Converts colours between RGB and HSV, with every component a double from 0 to 1. ColorHSV only
 * holds three HSV values, and neither method uses it.
 */
using UnityEngine;
using System;

/// <summary>
/// http://blog.wolfire.com/2009/06/how-to-change-the-color-of-any-game-asset/
/// </summary>
public class ColorHSV
{
    public double h;
    public double s;
    public double v;
}

public static class ColorSpace
{
    /// <summary>
    /// 各パラメータは 0.0 ～ 1.0 の間
    /// </summary>
    public static void HSVtoRGB(double h, double s, double v, out double r, out double g, out double b)
    {
        if (s == 0) // 無彩色
        {
            r = g = b = v;
            return;
        }

        // H splits the hue circle into six sectors, h = 1 wrapping to 0: i picks the sector and
        // H - i is the position inside it, e.g. h = 0.5 gives sector 3 at 0.
        var H = h * 6 % 6;
        var i = Math.Floor(H);
        // t, u and w are the lowest, falling and rising channel values within the sector; e.g. v =
        // 1, s = 1, H - i = 0.25 gives t = 0, u = 0.75, w = 0.25.
        var t = v * (1 - s);
        var u = v * (1 - s * (H - i));
        var w = v * (1 - s * (1 - (H - i)));

        if (i == 0)
        {
            r = v;
            g = w;
            b = t;
        }
        else if (i == 1)
        {
            r = u;
            g = v;
            b = t;
        }
        else if (i == 2)
        {
            r = t;
            g = v;
            b = w;
        }
        else if (i == 3)
        {
            r = t;
            g = u;
            b = v;
        }
        else if (i == 4)
        {
            r = w;
            g = t;
            b = v;
        }
        else
        {
            r = v;
            g = t;
            b = u;
        }
    }

    /// <summary>
    /// 各パラメータは 0.0 ～ 1.0 の間
    /// </summary>
    public static void RGBtoHSV(double r, double g, double b, out double h, out double s, out double v)
    {
        var min = Math.Min(r, Math.Min(g, b));
        var max = Math.Max(r, Math.Max(g, b));
        var diff = max - min;
        v = max;

        if (diff == 0)  // 無彩色
        {
            h = s = 0;
        }
        else
        {
            // Each value is that channel's distance below max, taken as a sixth of the hue circle
            // plus a half; the subtractions below cancel the halves. E.g. r = 1, g = 0.5, b = 0
            // gives diff = 1, rG = 1/12 + 1/2, rB = 1/6 + 1/2, so h = 1/12.
            var rR = ((max - r) / 6 + diff / 2) / diff;
            var rG = ((max - g) / 6 + diff / 2) / diff;
            var rB = ((max - b) / 6 + diff / 2) / diff;

            s = diff/max;

            if (r == max)
            {
                h = rB - rG;
            }
            else if (g == max)
            {
                h = 1.0 / 3 + rR - rB;
            }
            else
            {
                h = 2.0 / 3 + rG - rR;
            }

            // The red case goes negative when b is above g, e.g. a hue just below red, and adding
            // 1 brings it back into range.
            if (h < 0)
            {
                h += 1;
            }

            if (h > 1)
            {
                h -= 1;
            }
        }
    }

}
