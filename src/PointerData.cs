using HedgehogTeam.EasyTouch;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Fields hold only the simulated touch state that this reader fills in each frame.
/// </summary>
public class PointerData : TouchInputController
{
    public float duration;
    public Vector2 position;
    public int tapCount;
    public TouchPhase phase;
}
