/*
 * Shows a used/limit count and fill on a progress bar, and shows sprite b only while the used
 * value is below 5.
 */
using UnityEngine;
public class TimeBar : UIBase
{
	public UISprite b;
	public UILabel uiL;
	public UIProgressBar bar;
	private void Start()
	{
		this.b.gameObject.SetActive(false);
	}
	public void openShan()
	{
		this.b.gameObject.SetActive(true);
		this.bar.value = 0f;
	}
	public void closeShan()
	{
		this.b.gameObject.SetActive(false);
		this.bar.value = 1f;
	}
	public void updateBar(float uset, float limit)
	{
		// Both values are truncated for the text: 3.7 of 10 shows "3/10", fills 0.37 and shows b
		// because 3.7 < 5.
		this.uiL.text = (int)uset + "/" + (int)limit;
		this.bar.value = uset / limit;
		if (uset < 5f)
		{
			this.b.gameObject.SetActive(true);
		}
		else
		{
			this.b.gameObject.SetActive(false);
		}
	}
	private void Update()
	{
	}
}
