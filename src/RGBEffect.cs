/*
 * Camera image effect that splits the frame into colour channels, offsetting red, green and blue
 * by separate screen-space vectors through a shader material.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent (typeof(Camera))]
public class RGBEffect : UnityStandardAssets.ImageEffects.PostEffectsBase
{
	public Shader rgbShader;
	Material rgbMaterial;

	//Vector that controls how much the colors get shifted
	public Vector2 redShift = new Vector2(0.005f, 0);
	public Vector2 greenShift = new Vector2(0, 0.005f);
	public Vector2 blueShift = new Vector2(-0.005f, 0);

	/// <summary>
	/// Reruns the platform support check and builds the material from rgbShader, passing the
	/// current material so it can be reused; if unsupported it reports auto-disable and returns
	/// false.
	/// </summary>
	public override bool CheckResources()
	{
		CheckSupport(false);
		
		rgbMaterial = 
			CheckShaderAndCreateMaterial(rgbShader, rgbMaterial);

		if(!isSupported)
			ReportAutoDisable();

		return isSupported;
	}


	void OnDisable()
	{
		// DestroyImmediate is used because the component also runs in edit mode.
		if( rgbMaterial )
			DestroyImmediate( rgbMaterial );
	}

	// Called by the camera to apply the image effect
	void OnRenderImage(RenderTexture source, RenderTexture destination)
	{

		if (CheckResources()==false)
		{
			// Without a usable material the frame is copied unchanged, so the camera still shows
			// an image.
			Graphics.Blit (source, destination);
			return;
		}

		// The shifts are pushed every frame, so values written by other scripts take effect on the
		// next render.
		rgbMaterial.SetVector("_RedShift", redShift);
		rgbMaterial.SetVector("_GreenShift", greenShift);
		rgbMaterial.SetVector("_BlueShift", blueShift);

		Graphics.Blit (source, destination, rgbMaterial);
	}
}
