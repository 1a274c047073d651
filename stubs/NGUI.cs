// Stand-in for the NGUI widgets (a third-party UI kit): a sprite whose alpha is its color's alpha,
// and a label's text. Nothing is drawn.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public Color color = new Color(1f, 1f, 1f, 1f);

	public float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}
}

public class UILabel : MonoBehaviour
{
	public string text = string.Empty;
}
