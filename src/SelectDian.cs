using UnityEngine;
/// <summary>
/// Page dot with a grey and a lit sprite; exactly one is active per IsSelect state.
/// </summary>
public class SelectDian : MonoBehaviour
{
	public UISprite hui;
	public UISprite liang;
	private bool isSelect;
	public int type;
	public bool IsSelect
	{
		get
		{
			return this.isSelect;
		}
		set
		{
			this.isSelect = value;
			if (this.isSelect)
			{
				this.hui.gameObject.SetActive(false);
				this.liang.gameObject.SetActive(true);
			}
			else
			{
				this.hui.gameObject.SetActive(true);
				this.liang.gameObject.SetActive(false);
			}
		}
	}
	public void setC()
	{
		this.hui.color = new Color(80f / 255f, 80f / 255f, 255f / 255f);
	}
	/// <summary>
	/// Tints the grey sprite when n is zero or listed in the unlocked cars (_cars); otherwise the colour is
	/// left as it was.
	/// </summary>
	public void setWrite(int n)
	{
		if (n == 0)
		{
			this.hui.color = new Color(80f / 255f, 80f / 255f, 255f / 255f);
		}
		else
		{
			string[] array = ConfigManager.GetInstance()._cars;
			// The last entry of _cars is the empty one after the trailing comma, so the loop stops
			// one short; int.Parse throws on a non-numeric entry.
			for (int i = 0; i < array.Length - 1; i++)
			{
				if (int.Parse(array[i]) == n)
				{
					this.hui.color = new Color(80f / 255f, 80f / 255f, 255f / 255f);
					break;
				}
			}
		}
	}
	private void Start()
	{
	}
}
