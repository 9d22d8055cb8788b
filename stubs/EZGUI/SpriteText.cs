// Stand-in for EZ GUI's SpriteText: no drawing; the text, its colour and character size are kept.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;

	public string Text
	{
		get { return text; }
		set { text = value; }
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	// Lines of the text as written (no width model, so no wrapping).
	public int GetDisplayLineCount()
	{
		if (string.IsNullOrEmpty(text))
			return 0;
		return text.Split('\n').Length;
	}
}
