// Stand-in for EZ GUI's UIStateToggleBtn and UIRadioBtn: the current state and animation index are kept.
using UnityEngine;

public class UIStateToggleBtn : MonoBehaviour
{
	// The states' names as set in the inspector (the host's scene table); index = state.
	public string[] stateNames = new string[0];
	public int CurAnimIndex;
	int curState;

	public string StateName
	{
		get { return curState < stateNames.Length ? stateNames[curState] : curState.ToString(); }
	}

	public void PlayAnim(int index)
	{
		CurAnimIndex = index;
	}

	public void SetState(int state)
	{
		curState = state;
		CurAnimIndex = state;
	}

	// Steps to the next state, back to the first after the last (two states when none are named).
	public void ToggleState()
	{
		int count = stateNames.Length > 0 ? stateNames.Length : 2;
		SetState((curState + 1) % count);
	}
}

public class UIRadioBtn : MonoBehaviour
{
	public int state;

	public void SetState(int s)
	{
		state = s;
	}
}
