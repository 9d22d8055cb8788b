// Stand-in for EZ GUI's SpriteRoot (the base of its sprite types) and PackedSprite: no drawing, the colour and the
// animation index are kept as state.
using UnityEngine;

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;

	public Color Color
	{
		get { return color; }
		set { color = value; }
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}
}

public class PackedSprite : SpriteRoot
{
	public int CurAnimIndex;

	public void PlayAnim(int index)
	{
		CurAnimIndex = index;
	}
}
