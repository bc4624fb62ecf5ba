/*
 * Camera image effect that also runs in edit mode. It passes each frame to
 * ImageEffects.RenderDistortion with the base material plus angle, center and radius.
 */
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	[ExecuteInEditMode]
	[AddComponentMenu ("Image Effects/Displacement/Twirl")]
	public class Twirl : ImageEffectBase 
	{
		public Vector2 radius = new Vector2(0.3f, 0.3f);
		public float angle = 50f;
		public Vector2 center = new Vector2(0.5f, 0.5f);

		// Called by camera to apply image effect
		void OnRenderImage (RenderTexture source, RenderTexture destination) 
		{
			ImageEffects.RenderDistortion (material, source, destination, angle, center, radius);
		}
	}
}
