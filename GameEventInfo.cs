/// <summary>
/// A game event's parameters, kept in GameRunningData.eventParam by event id.
/// </summary>
public class GameEventInfo
{
}
