// Stand-in for the TextureScale utility: Bilinear resizes a texture's pixels to a new size,
// each new pixel blended from the four nearest old ones.
using UnityEngine;

public class TextureScale
{
    public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
    {
        Color[] old = tex.GetPixels();
        int w = tex.width, h = tex.height;
        var scaled = new Color[newWidth * newHeight];
        float rx = newWidth > 1 ? (w - 1f) / (newWidth - 1) : 0, ry = newHeight > 1 ? (h - 1f) / (newHeight - 1) : 0;
        for (int y = 0; y < newHeight; y++)
            for (int x = 0; x < newWidth; x++)
            {
                float fx = x * rx, fy = y * ry;
                int x0 = (int)fx, y0 = (int)fy, x1 = Mathf.CeilToInt(fx), y1 = Mathf.CeilToInt(fy);
                Color top = Lerp(old[y0 * w + x0], old[y0 * w + x1], fx - x0);
                Color bottom = Lerp(old[y1 * w + x0], old[y1 * w + x1], fx - x0);
                scaled[y * newWidth + x] = Lerp(top, bottom, fy - y0);
            }
        tex.Resize(newWidth, newHeight);
        tex.SetPixels(scaled);
        tex.Apply();
    }

    private static Color Lerp(Color a, Color b, float t) =>
        new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
}
