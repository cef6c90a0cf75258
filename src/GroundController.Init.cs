public partial class GroundController
{
    /// <summary>
    /// Nothing to prepare before the first map: SceneController.Start may already have activated
    /// one, so this must not reset the map or the point sets.
    /// </summary>
    void OnInital()
    {
    }
}
