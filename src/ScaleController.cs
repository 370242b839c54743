using UnityEngine;

/// <summary>
/// Scales GUI drawn for the 1280x720 design to the screen.
/// </summary>
public static class ScaleController
{
	const float	DesignWidth		=	1280f;
	const float	DesignHeight	=	720f;
	
	public static void setGUIScale()
	{
		GUI.matrix = Matrix4x4.Scale(new Vector3(Screen.width / DesignWidth, Screen.height / DesignHeight, 1f));
	}
	
	public static Rect scaledRect(float x, float y, float width, float height)
	{
		float sx = Screen.width / DesignWidth;
		float sy = Screen.height / DesignHeight;
		return new Rect(x * sx, y * sy, width * sx, height * sy);
	}
}
