/// <summary>
/// Normal is the only value, so it is 0 and also the default.
/// </summary>
public enum StageType
{
    Normal,
}
