/// <summary>
/// Three values with no None, so Material_Sell at 0 is the default.
/// </summary>
public enum WayToMaterialList
    {
        Material_Sell,
        Material_Package,
        Material_Lottery,
    }
