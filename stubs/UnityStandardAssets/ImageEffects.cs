// Stand-in for the bases of Unity's standard image effects that the game's effects build on; there
// is no renderer, so a blit only hands on the material's values. Not the standard assets' code.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
    public class PostEffectsBase : MonoBehaviour
    {
        protected bool isSupported = true;

        public virtual bool CheckResources() { return isSupported; }

        protected bool CheckSupport(bool needDepth) { return isSupported = true; }

        // No usable shader: unsupported, no material. A material already made from it is reused.
        protected Material CheckShaderAndCreateMaterial(Shader s, Material m2Create)
        {
            if (!s || !s.isSupported)
            {
                isSupported = false;
                return null;
            }
            if (m2Create && m2Create.shader == s) return m2Create;
            return new Material(s) { hideFlags = HideFlags.DontSave };
        }

        protected void ReportAutoDisable()
        {
            Debug.LogWarning("The image effect " + GetType().Name + " has been disabled as it's not supported on the current platform.");
            enabled = false;
        }
    }

    public class ImageEffectBase : MonoBehaviour
    {
        public Shader shader;
        Material m_Material;

        protected Material material
        {
            get
            {
                if (m_Material == null) m_Material = new Material(shader) { hideFlags = HideFlags.DontSave };
                return m_Material;
            }
        }
    }

    public static class ImageEffects
    {
        public static void RenderDistortion(Material material, RenderTexture source, RenderTexture destination, float angle, Vector2 center, Vector2 radius)
        {
            material.SetFloat("_Angle", angle);
            material.SetVector("_Center", center);
            material.SetVector("_Radius", radius);
            Graphics.Blit(source, destination, material);
        }
    }

    public class BloomOptimized : PostEffectsBase
    {
        public float intensity = 0.75f;
    }
}
