/*
 * Passes messages received by the head object on to its boss.
 */
using UnityEngine;

public class BossHead : MonoBehaviour 
{
	public BossBase boss;



	/// <summary>
	/// 接受消息
	/// </summary>
	public void MSG_Game(MessageBase _message)
	{
		this.boss.MSG_Game(_message);
	}
}
