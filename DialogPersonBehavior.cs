using UnityEngine;

public class DialogPersonBehavior: MonoBehaviour 
{
    /// <summary>
    /// 是否开始执行震动效果
    /// </summary>
    private bool isBeginningShaking;

    /// <summary>
    /// 当前位置
    /// </summary>
    private Vector3 currentPos;

    /// <summary>
    /// 目标位置
    /// </summary>
    private Vector3 targetPos;

    /// <summary>
    /// 移动速度
    /// </summary>
    private float moveSpeed;

    /// <summary>
    /// 间隔时间
    /// </summary>
    private float intervalTime;

    /// <summary>
    /// 震动总共持续时间
    /// </summary>
    private float behaviorTime;

    /// <summary>
    /// 辅助的浮点坐标
    /// </summary>
    private float tempPosX;
    /// <summary>
    /// Used together with tempPosX as float coordinates during the shake.
    /// </summary>
    private float tempPosY;

    /// <summary>
    /// 计时器
    /// </summary>
    private float tempTime;

    /// <summary>
    /// The constructor keeps the values and ignores _obj. Unity does not create a MonoBehaviour
    /// through a constructor like this.
    /// </summary>
    public DialogPersonBehavior(GameObject _obj, Vector3 _cur, Vector3 _target, float _speed, float _interval, float _time)
    {
        this.currentPos = _cur;
        this.targetPos = _target;
        this.moveSpeed = _speed;
        this.intervalTime = _interval;
        this.behaviorTime = _time;
    }

    /// <summary>
    /// 震动
    /// </summary>
    public void ShakeBehavior()
    {
        // For now, shaking only switches the flag; no movement happens yet.
        if (this.isBeginningShaking == false)
        {
            return;
        }
    }

    /// <summary>
    /// 被事件触发震动
    /// </summary>
    public void TriggerBehavior()
    {
        this.isBeginningShaking = true;
    }

    /// <summary>
    /// 停止震动
    /// </summary>
    public void StopBehavior()
    {
        this.Reset();
    }


    /// <summary>
    /// 恢复初始化状态
    /// </summary>
    private void Reset()
    {
        this.isBeginningShaking = false;
    }
}
