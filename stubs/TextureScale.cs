// Replacement for the TextureScale helper script, which is not part of the project: bilinear
// resampling of a texture's pixels to a new size. Own code.
using UnityEngine;

public static class TextureScale
{
	public static void Bilinear(Texture2D tex, int newWidth, int newHeight)
	{
		Color[] source = tex.GetPixels();
		int width = tex.width, height = tex.height;
		var result = new Color[newWidth * newHeight];
		float ratioX = newWidth > 1 ? (width - 1) / (float)(newWidth - 1) : 0f;
		float ratioY = newHeight > 1 ? (height - 1) / (float)(newHeight - 1) : 0f;
		for (int y = 0; y < newHeight; y++)
		{
			float fy = y * ratioY;
			int y0 = (int)fy, y1 = System.Math.Min(y0 + 1, height - 1);
			float ty = fy - y0;
			for (int x = 0; x < newWidth; x++)
			{
				float fx = x * ratioX;
				int x0 = (int)fx, x1 = System.Math.Min(x0 + 1, width - 1);
				float tx = fx - x0;
				Color top = Lerp(source[y0 * width + x0], source[y0 * width + x1], tx);
				Color bottom = Lerp(source[y1 * width + x0], source[y1 * width + x1], tx);
				result[y * newWidth + x] = Lerp(top, bottom, ty);
			}
		}
		tex.Resize(newWidth, newHeight);
		tex.SetPixels(result);
		tex.Apply();
	}

	static Color Lerp(Color a, Color b, float t)
	{
		return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
	}
}
