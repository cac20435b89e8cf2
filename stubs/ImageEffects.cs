// Stands in for the image effects of Unity's Standard Assets: nothing is rendered here, so
// RenderDistortion records what it was handed.
using UnityEngine;

public class ImageEffectBase : MonoBehaviour
{
	protected Material material = new Material();
}

public static class ImageEffects
{
	public static float angle;
	public static Vector2 center, radius;

	public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
	{
		ImageEffects.angle = angle;
		ImageEffects.center = center;
		ImageEffects.radius = radius;
	}
}
