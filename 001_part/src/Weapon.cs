using UnityEngine;


/// <summary>
/// 武器购买回调
/// </summary>
public delegate void BuySuccessCallBack();

/// <summary>
/// 武器购买回调
/// </summary>
public delegate void BuyFailedCallBack();
