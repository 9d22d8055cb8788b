using UnityEngine;

/// <summary>
/// 扭蛋回调
/// </summary>
public delegate void OnEndCallBack();
