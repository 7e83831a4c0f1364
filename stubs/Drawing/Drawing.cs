// Replacement for the texture-painting script that OUIDraw calls: paints a brush line and clears a zone
// on a Texture2D, with as many samples a pixel as NumSamples asks. Compiled into Game (it needs Samples).
using UnityEngine;

public static class Drawing
{
    public static Samples NumSamples = Samples.Samples4;

    /// <summary> Paints a line of radius rad from p1 to p2; hardness 1 gives a hard edge, less a softer one. </summary>
    public static void PaintLine(Vector2 p1, Vector2 p2, float rad, Color col, float hardness, Texture2D tex)
    {
        int side = SamplesPerSide();
        int xMin = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(p1.x, p2.x) - rad));
        int xMax = Mathf.Min(tex.width - 1, Mathf.CeilToInt(Mathf.Max(p1.x, p2.x) + rad));
        int yMin = Mathf.Max(0, Mathf.FloorToInt(Mathf.Min(p1.y, p2.y) - rad));
        int yMax = Mathf.Min(tex.height - 1, Mathf.CeilToInt(Mathf.Max(p1.y, p2.y) + rad));
        for (int y = yMin; y <= yMax; y++)
        {
            for (int x = xMin; x <= xMax; x++)
            {
                float cover = 0f;
                for (int sy = 0; sy < side; sy++)
                    for (int sx = 0; sx < side; sx++)
                    {
                        Vector2 p = new Vector2(x + (sx + 0.5f) / side - 0.5f, y + (sy + 0.5f) / side - 0.5f);
                        cover += Strength(DistanceToSegment(p, p1, p2), rad, hardness);
                    }
                cover /= side * side;
                if (cover <= 0f)
                    continue;
                tex.SetPixel(x, y, Color.Lerp(tex.GetPixel(x, y), col, cover * col.a));
            }
        }
    }

    /// <summary> Sets every pixel of the rectangle spanned by p1 and p2 to col. </summary>
    public static void ClearZone(Vector2 p1, Vector2 p2, Color col, Texture2D tex)
    {
        int xMin = Mathf.Max(0, (int)Mathf.Min(p1.x, p2.x)), xMax = Mathf.Min(tex.width - 1, (int)Mathf.Max(p1.x, p2.x));
        int yMin = Mathf.Max(0, (int)Mathf.Min(p1.y, p2.y)), yMax = Mathf.Min(tex.height - 1, (int)Mathf.Max(p1.y, p2.y));
        for (int y = yMin; y <= yMax; y++)
            for (int x = xMin; x <= xMax; x++)
                tex.SetPixel(x, y, col);
    }

    // Samples2..Samples32 take 2..32 samples a pixel, laid out as a square grid of about that many.
    private static int SamplesPerSide()
    {
        if (NumSamples == Samples.None || NumSamples == Samples.RotatedDisc)
            return 1;
        return Mathf.Max(1, Mathf.RoundToInt(Mathf.Sqrt(1 << (int)NumSamples)));
    }

    private static float Strength(float dist, float rad, float hardness)
    {
        if (dist > rad)
            return 0f;
        float hard = Mathf.Clamp01(hardness) * rad;
        return dist <= hard ? 1f : 1f - (dist - hard) / Mathf.Max(rad - hard, 0.0001f);
    }

    private static float DistanceToSegment(Vector2 p, Vector2 a, Vector2 b)
    {
        Vector2 ab = b - a;
        float len = ab.sqrMagnitude;
        float t = len == 0f ? 0f : Mathf.Clamp01(Vector2.Dot(p - a, ab) / len);
        return Vector2.Distance(p, a + ab * t);
    }
}
