/// <summary>
/// NONE is 0 and the default, and BONE is 1.
/// </summary>
public enum THROW_TYPE
{
    NONE, BONE
}
