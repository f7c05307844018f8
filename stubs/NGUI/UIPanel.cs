// Stands in for NGUI's UIPanel: holds its depth and alpha; nothing is drawn.
public class UIPanel : UIRect
{
	public int depth;

	float mAlpha = 1f;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = UnityEngine.Mathf.Clamp01(value); }
	}
}
