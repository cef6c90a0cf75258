// Stand-in for the parts of Unity's renderer and input events that the effect scripts rely on (no
// Unity here; nothing is drawn). After LateUpdate of each frame: the collider under the mouse gets
// OnMouseDown on the frame the left button goes down (raycast from the main camera), and every
// enabled camera hands its picture to OnRenderImage(source, destination) on its behaviours, in
// order, as Unity's renderer does. Graphics.Blit keeps the last blit for the host to see.
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace UnityEngine
{
    public static partial class Graphics
    {
        /// <summary>Stand-in only: the last Blit: what was drawn, into what, through which material.</summary>
        public static (Texture source, RenderTexture destination, Material material) lastBlit;
    }

    static class EffectsHooks
    {
#pragma warning disable CA2255 // the stand-in hooks itself into the frame loop when the stubs load
        [ModuleInitializer]
        internal static void Install()
        {
            Host.ResetHooks += () => { Graphics.lastBlit = default; Attach(); };
            Attach();
        }
#pragma warning restore CA2255

        static void Attach() { Host.AfterUpdate += AfterUpdate; }

        static void AfterUpdate()
        {
            if (Input.GetMouseButtonDown(0) && Camera.main != null
                && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out RaycastHit hit))
                Host.Send(hit.collider.gameObject, "OnMouseDown");
            foreach (Camera camera in Camera.allCameras)
            {
                MonoBehaviour[] effects = camera.GetComponents<MonoBehaviour>()
                    .Where(e => e.enabled && Host.FindMethod(e.GetType(), "OnRenderImage", 2) != null).ToArray();
                if (effects.Length == 0) continue;
                RenderTexture picture = new RenderTexture(Screen.width, Screen.height, 24);
                for (int i = 0; i < effects.Length; i++)
                {
                    RenderTexture destination = i == effects.Length - 1 ? camera.targetTexture : new RenderTexture(Screen.width, Screen.height, 0);
                    try { Host.FindMethod(effects[i].GetType(), "OnRenderImage", 2).Invoke(effects[i], new object[] { picture, destination }); }
                    catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
                    picture = destination;
                }
            }
        }
    }
}
