using UnityEngine;

namespace BrateLor.Shaders.ImageEffects
{
    /// <summary>
    /// Base of the camera image effects: a material made from shader on first use, and Blit, which
    /// draws the camera picture through it. It has no Awake, so a subclass's own Awake runs.
    /// </summary>
    [System.Serializable]
    public class IEBase : MonoBehaviour
    {
        public Shader shader;

        private Material effectMaterial;

        protected Material material
        {
            get
            {
                if (effectMaterial == null)
                {
                    effectMaterial = new Material(shader);
                    effectMaterial.hideFlags = HideFlags.HideAndDontSave;
                }

                return effectMaterial;
            }
        }

        protected void Blit(RenderTexture source, RenderTexture destination)
        {
            Graphics.Blit(source, destination, material);
        }
    }
}
