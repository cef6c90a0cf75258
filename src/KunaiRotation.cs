/*
 * Spins the object every frame about its own local axes at the three per-axis speeds, given in
 * degrees per second.
 */
using UnityEngine;

public class KunaiRotation : MonoBehaviour
{
    public float RotationSpeedX = 0f;
    public float RotationSpeedY = 0f;
    public float RotationSpeedZ = 0f;

    void Start()
    {
        InitializeRotation();
    }

    // Update is called once per frame
    void Update()
    {
        ApplyRotation();
    }

    public void InitializeRotation()
    {
    }

    public void ApplyRotation()
    {
        // Scaling by Time.deltaTime keeps the spin rate independent of frame rate, e.g.
        // RotationSpeedY 90 at 60 fps adds 1.5 degrees per frame.
        this.transform.Rotate(RotationSpeedX * Time.deltaTime, RotationSpeedY * Time.deltaTime, RotationSpeedZ * Time.deltaTime);
    }
}
