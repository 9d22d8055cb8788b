/// <summary>
/// None is 0 and Main is 1, then Music, Binding, PackageExpand and FriendExpand are 2 to 5.
/// </summary>
public enum UIMenu_OtherState
{
    None,
    Main,

    Music,
    Binding,

    PackageExpand,
    FriendExpand
}
