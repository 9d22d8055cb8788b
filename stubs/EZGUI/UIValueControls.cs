// Stand-in for EZ GUI's UIProgressBar, UISlider and UITextField: each keeps its value.
using UnityEngine;

public class UIProgressBar : MonoBehaviour
{
	public float Value;
}

public class UISlider : MonoBehaviour
{
	public float Value;
}

public class UITextField : MonoBehaviour
{
	public string Text = "";
}
