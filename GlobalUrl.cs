using UnityEngine;

/// <summary>
/// Gobal Url S.
/// </summary>
public class GlobalUrl
{

#region event
    /// <summary>
    /// Gets the stage info.
    /// </summary>
    public static string GetStageInfo = "get_stageinfo.php";
#endregion


#region shop
    /// <summary>
    /// Gets the shop info.
    /// </summary>
    public static string GetShopInfo = "get_shopinfo.php";


    /// <summary>
    /// Post request.
    /// </summary>
    public static string PostRequest = "friend_request.php";
#endregion


#region
    /// <summary>
    /// Material sell.
    /// </summary>
    public static string MaterialSell = "material_sell_1.1.7.php";


    /// <summary>
    /// Evolution.
    /// </summary>
    public static string Evolution = "evolution_1.1.7.php";
#endregion
}
