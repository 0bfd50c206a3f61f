/*
 * Converts a colour given on a 0–239 hue scale and 0–240 saturation and brightness scales into
 * 0–255 red, green and blue integers, clamping every input and output to its range.
 */
using System;

namespace CourseToPlatform
{
    public class ColorUtil
    {
        public static void HSB2RGB(int hue, int sat, int bri, out int r, out int g, out int b)
        {
            float R;
            float G;
            float B;
            if (hue > 239)
            {
                hue = 239;
            }
            else if (hue < 0)
            {
                hue = 0;
            }
            if (sat > 240)
            {
                sat = 240;
            }
            else if (sat < 0)
            {
                sat = 0;
            }
            if (bri > 240)
            {
                bri = 240;
            }
            else if (bri < 0)
            {
                bri = 0;
            }

            // Convert  HSB to RGB.
            float h = hue / 239f;
            // Hue is divided by 239 and the other two by 240, which maps each onto 0..1; for
            // example, hue 120 gives about 0.502.
            float s = sat / 240f;
            float brightness = bri / 240f;
            float red = 0f;
            float green = 0f;
            float blue = 0f;

            if (brightness == 0.0f)
            {
                red = green = blue = 0.0f;
            }
            else if (s == 0.0f)
            {
                red = green = blue = brightness;
            }
            else
            {
                float m2;
                // m2 is the upper channel level and m1 is its mirror around brightness. At
                // brightness 1 both equal 1, so any hue gives white; at half brightness with full
                // saturation, m2 is 1 and m1 is 0.
                if (brightness <= 0.5f)
                    m2 = brightness * (1.0f + s);
                else
                    m2 = brightness + s - brightness * s;

                float m1 = 2.0f * brightness - m2;

                // Red and blue sample the hue a third of a turn ahead of and behind green, wrapped
                // into 0..1. For example, hue 0, sat 240 and bri 120 give red 1 and green 0, so
                // r=255, g=0, b=0.
                float[] hueTemp = { h + 0.33333334f, h, h - 0.33333334f };
                float[] colorTemp = new float[3];

                for (int i = 0; i < 3; i++)
                {
                    if (hueTemp[i] < 0.0f)
                        hueTemp[i] += 1.0f;

                    if (hueTemp[i] > 1.0f)
                        hueTemp[i] -= 1.0f;

                    // A piecewise ramp: it rises over the first sixth, stays at m2 until one half,
                    // falls until two thirds, then stays at m1.
                    if ((6.0f * hueTemp[i]) < 1.0f)
                        colorTemp[i] = m1 + (m2 - m1) * hueTemp[i] * 6.0f;
                    else if ((2.0f * hueTemp[i]) < 1.0f)
                        colorTemp[i] = m2;
                    else if ((3.0f * hueTemp[i]) < 2.0f)
                        colorTemp[i] = m1 + (m2 - m1) * (0.6666667f - hueTemp[i]) * 6.0f;
                    else
                        colorTemp[i] = m1;
                }

                red = colorTemp[0];
                green = colorTemp[1];
                blue = colorTemp[2];
            }

            R = red * 255.0f;
            G = green * 255.0f;
            B = blue * 255.0f;

            // Values below 1 snap to 0 instead of rounding up, so a channel of 0.7 becomes 0.
            if (R < 1)
            {
                R = 0f;
            }
            else if (R > 255)
            {
                R = 255f;
            }
            if (G < 1)
            {
                G = 0f;
            }
            else if (G > 255)
            {
                G = 255f;
            }
            if (B < 1)
            {
                B = 0f;
            }
            else if (B > 255)
            {
                B = 255f;
            }

            // Adding 0.5 before the cast rounds to the nearest integer, since the values here are
            // never negative.
            r = (int)(R + 0.5);
            g = (int)(G + 0.5);
            b = (int)(B + 0.5);
        }


    }
}
