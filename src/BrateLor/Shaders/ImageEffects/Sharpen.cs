/*
 * Sharpens the camera image in Unity, in Edit Mode as well as Play Mode. Awake looks up the shader
 * by a decrypted name, then each rendered frame OnRenderImage copies strength and edgeMult into
 * the material as shader floats and blits source to destination. StartEffect and UpdateEffect are
 * empty.
 */
using UnityEngine;

namespace BrateLor.Shaders.ImageEffects
{
    [System.Serializable]
    [ExecuteInEditMode]
    public class Sharpen : IEBase
    {
        /// <summary>
        /// Range only clamps the Inspector slider; values set from code are not clamped.
        /// </summary>
        [Range( -2, 2 )]
        public float strength = 0.5f;
        [Range( 0, 8 )]
        public float edgeMult = 0.2f;

        public void LoadShader()
        {
            // Shader.Find returns null if no shader has the decrypted name.
            shader = Shader.Find( CipherStrings.Decrypt( "Zeq+4MlTYfCZ8o9PmFKNR18Dm22uPMCqeakqs/5ovp8UEvgwTwqlFeei8aSP9dLVNVPkw8ez6FWEMew1Q3od39CSd0vXZK3XSZBogtXIVPwjPkJqTkBxv8Pyb929agUilhF9c0jFe69ICCjCRDg3vVj9R0bWL6pM4V/09RlvkDU=", true ) );
        }

        public void StartEffect()
        {

        }

        public void UpdateEffect()
        {

        }

        void OnRenderImage( RenderTexture source, RenderTexture destination )
        {
            material.SetFloat( CipherStrings.Decrypt( "PdA0IXH4ZfaHP5lYHSPQpjA0XD1Tg1xkfvYV7wyOyggVUcqxhCTueUs1uyh4GhDN6Z6Vu7WWKB9inah+JPfYWKVRw/3OEnodqvUyDnRQVG4QiCwYmWiE2VdryPu0ZkjOjAmsemk+uOtPisDnZFpqpLUI+axlX7eL6+eVDohEDsI=", true ), strength );
            material.SetFloat( CipherStrings.Decrypt( "REtuvlvg13keMGFU6shPO1e+YKhkhcSvzcRo7QI/y7D8MUjIgrSVui9xYuws9UU2A10M9f45q2meFLjJqVl8QeusahOW9w0WnposVmkFBTtIxl679dbU/WQf1bNnMyEuyKNf4aZxp9oh4juAawy0aQfVLfKMMwwJjlsbbZSkH/I=", true ), edgeMult );
            // The floats are set just before the blit, so each frame uses the current field
            // values.
            Blit( source, destination );
        }

        void Awake()
        {
            // Awake runs before Start, so the shader is looked up before StartEffect.
            LoadShader();
        }

        void Start()
        {
            StartEffect();
        }

        void Update()
        {
            UpdateEffect();
        }
    }

}
