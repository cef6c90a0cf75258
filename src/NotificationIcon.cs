/// <summary>
/// Small icons of the notification plugin; the lower-cased member name is the icon's resource name.
/// </summary>
public enum NotificationIcon
{
    app,
    Message
}
