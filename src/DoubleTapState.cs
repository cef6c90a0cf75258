using UnityEngine;
using System;

[System.Serializable]
internal class DoubleTapState
{
    public bool inDoubleTap;

    public bool inWait;

    public float time;

    /// <summary>
    /// Tap count
    /// </summary>
    public int count;

    public PointerData finger;

    /// <summary>
    /// Reset current tap state
    /// </summary>
    public void ResetDoubleTap()
    {
        inDoubleTap = false;
        inWait = false;
        time = 1170f;
        count = 0;
    }

    /// <summary>
    /// Reset double tap state
    /// </summary>
    public void ResetDoubleTapWait()
    {
        inDoubleTap = false;
        inWait = false;
        // The two resets differ only in the starting time they store; callers pick one by the time
        // they need.
        time = -223f;
        count = 0;
    }
}
