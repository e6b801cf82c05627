/*
 * Adds an extension to UI Image that replaces only the alpha of its color and keeps the RGB
 * values. A null image is left untouched.
 */
using UnityEngine;
using UnityEngine.UI;

public static class Extensions 
{
	public static void SetTransparency(this Image p_image, float p_transparency)
	{
		if (p_image != null) 
		{
			Color __alpha = p_image.color;
			__alpha.a = p_transparency;
			p_image.color = __alpha;
		}
	}


}
