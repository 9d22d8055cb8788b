using UnityEngine;

/// <summary>
/// 读取XML文档回调
/// </summary>
public delegate void ReadXMlCallBack(StageInfo _info);
