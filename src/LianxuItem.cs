/*
 * setContent writes a text into numL and a sprite name into sp.
 */
using UnityEngine;
public class LianxuItem : MonoBehaviour
{
	public UILabel numL;
	public UISprite sp;
	private void Start()
	{
	}
	public void setContent(string n, string spName)
	{
		this.numL.text = n;
		this.sp.spriteName = spName;
	}
}
