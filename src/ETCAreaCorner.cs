/// <summary>
/// The corners ETCArea.PlaceAtCorner fits an area to.
/// </summary>
public partial class ETCArea
{
	public enum AreaCorner { TopRight, TopLeft, BottomRight, BottomLeft }
}
