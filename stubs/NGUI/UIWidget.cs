// Stands in for NGUI's UIRect, UIWidget, UIBasicSprite, UISprite, UILabel, UIAtlas and UISpriteData:
// widgets hold their values; nothing is drawn.
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	public abstract float alpha { get; set; }
}

public class UIWidget : UIRect
{
	public Color color = Color.white;

	protected int mWidth = 100;
	protected int mHeight = 100;

	public override float alpha
	{
		get { return color.a; }
		set { color.a = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { mWidth = value < 2 ? 2 : value; }
	}

	public int height
	{
		get { return mHeight; }
		set { mHeight = value < 2 ? 2 : value; }
	}
}

public class UIBasicSprite : UIWidget
{
	float mFillAmount = 1f;

	// 0..1, as in NGUI.
	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISpriteData
{
	public int width;
	public int height;
}

public class UIAtlas : MonoBehaviour
{
	// There is no art here: the atlas holds no sprites.
	public UISpriteData GetSprite(string name)
	{
		return null;
	}
}

public class UISprite : UIBasicSprite
{
	public UIAtlas atlas;
	public string spriteName;

	// Sets the sprite's size from its atlas; no atlas here holds the sprite, so the size stays.
	public void MakePixelPerfect()
	{
	}
}

public class UILabel : UIWidget
{
	public enum Effect
	{
		None,
		Outline
	}

	public string text = "";
	public int fontSize = 16;
	public Effect effectStyle = Effect.None;
	public Color effectColor = Color.black;
}
