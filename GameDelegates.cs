/*
 * Callback signatures: most take no arguments, and the others pass a 2D or 3D position or a string
 * key. WeaponSkillManager.InitSkill invokes a DelayCallBack when it finishes.
 */
using UnityEngine;

public delegate void AfterLevelUpAnim();

public delegate void AfterShowCircle(Vector2 position);

public delegate void BulletCallBack(Vector3 position);

public delegate void DelayCallBack();

public delegate void DialogConfirmCallback();

public delegate void DialogMiddleCallBack();

public delegate void DialogRefuseCallback();

public delegate void EventCallBack();

public delegate void PressEventCallback(string _key);

public delegate void ReloadCallback();
