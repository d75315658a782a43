/// <summary>
/// Holds a message key whose value is its own name.
/// </summary>
public static class MessageContent
{
    public const string KEY_GAME17_OPEN_ROOM_TIPS = nameof(KEY_GAME17_OPEN_ROOM_TIPS);
}
