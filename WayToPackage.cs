/// <summary>
/// None is 0, the five Click_ values are 1 to 5, and SocialElse is 6.
/// </summary>
public enum WayToPackage
{
    None,
    Click_Package,
    Click_Equipment,
    Click_Strength,
    Click_Evolution,
    Click_Sell,

    SocialElse
}
