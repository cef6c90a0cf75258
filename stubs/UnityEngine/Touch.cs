// Stands in for the rest of UnityEngine.Touch: the stylus angles and the radius variance the gesture
// library copies from each touch. The host's touches are fingers, so these stay 0.
namespace UnityEngine
{
    public partial struct Touch
    {
        public float altitudeAngle { get; set; }
        public float azimuthAngle { get; set; }
        public float radiusVariance { get; set; }
    }
}
