/// <summary>
/// A cat runs Normal, or is Hitted while it is knocked back.
/// </summary>
public enum PlayerState
{
    Normal,
    Hitted
}

public partial class PlayerMovement
{
    PlayerState playerState;

    void OnDisable()
    {
        HedgehogTeam.EasyTouch.EasyTouch.On_Drag -= RotateTowardDrag;
    }
}
