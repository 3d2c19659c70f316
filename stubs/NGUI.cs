// Stand-in for the NGUI widgets. NGUI draws and tweens; the stand-in only holds the values that
// src/ sets.
using UnityEngine;

public class UIAnchor : MonoBehaviour
{
	public Vector2 relativeOffset;
}

public class UISpriteAnimation : MonoBehaviour
{
	public string namePrefix;
	public int framesPerSecond;

	/// <summary>
	/// NGUI restarts the animation from its first frame; nothing is drawn here.
	/// </summary>
	public void Reset()
	{
	}
}

public class UIBasicSprite : MonoBehaviour
{
	public enum Flip
	{
		Nothing,
		Horizontally,
	}

	public Flip flip;
}

public class UISprite : UIBasicSprite
{
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UITexture : MonoBehaviour
{
	public Color color = Color.white;
}

public class TweenPosition : MonoBehaviour
{
	public Vector3 from;
	public Vector3 to;
}
