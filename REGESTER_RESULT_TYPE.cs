/*
 * Registration outcome codes, with NONE at 0 and the three outcomes at 1 to 3.
 */
using UnityEngine;

/// <summary>
/// 注册结果类型
/// </summary>
public enum REGESTER_RESULT_TYPE
{
    REGESTER_NONE = 0,
    REGESTER_FAILED = 1,
    REGESTER_SUCCESS = 2,
    REGESTER_HAS_DONE = 3,
}
