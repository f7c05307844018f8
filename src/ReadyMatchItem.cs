/*
 * A purchase row in the pre-match screen. setText fills its labels from a title, content and price
 * string, and for titles starting with 闪电, 冲刺 or 护盾 it shows the matching ConfigManager item
 * count. A click on btn runs getDown, which picks the action from the name of the button's parent
 * (b1 to b5) and charges the price stored in m through costGold. b1 and b5 set a match buff flag
 * and disable the button; b2 to b4 assign 1 to currItem1, currItem2 or currItem3 and refresh the
 * count label. getPress and getHover have empty bodies.
 */
using System;
using UnityEngine;
public class ReadyMatchItem : MonoBehaviour
{
	public GameObject clickAter;
	public GameObject clickBefore;
	public UILabel titlL;
	public UILabel contentL;
	public UILabel skillnumL;
	public UILabel moneyL;
	public UIButton btn;
	public UISprite skillSP;
	private string currentNumLable = "当前数量:";
	private Vector3 oldVec;
	private Vector3 targetPos;
	private ReadyMatchUI mui;
	private int m;
	private void Start()
	{
		UIEventListener.Get(this.btn.gameObject).onClick = new UIEventListener.VoidDelegate(this.getDown);
		UIEventListener.Get(this.btn.gameObject).onPress = new UIEventListener.BoolDelegate(this.getPress);
		UIEventListener.Get(this.btn.gameObject).onHover = new UIEventListener.BoolDelegate(this.getHover);
		this.oldVec = this.skillSP.transform.localPosition;
	}
	public void setText(string title, string content, string money)
	{
		// The title prefix picks the count shown: 闪电 shows currItem3, 冲刺 currItem1 and 护盾
		// currItem2; a title with none of these prefixes leaves skillnumL unchanged.
		if (title.StartsWith("闪电"))
		{
			this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem3;
		}
		else if (title.StartsWith("冲刺"))
		{
			this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem1;
		}
		else if (title.StartsWith("护盾"))
		{
			this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem2;
		}
		this.titlL.text = title;
		this.contentL.text = content;
		this.moneyL.text = money;
		// int.Parse throws when money is not a plain integer, after the labels are already set;
		// for example "200" gives m = 200, the price charged on every click.
		this.m = int.Parse(money);
	}
	public void getPress(GameObject go, bool isPress)
	{
		if (isPress)
		{
		}
	}
	public void getHover(GameObject go, bool isHover)
	{
	}
	public void getDown(GameObject go)
	{
		// The case comes from the parent's name, not from go itself, so a row under a parent named
		// anything other than b1 to b5 does nothing when clicked.
		string name = go.transform.parent.name;
		switch (name)
		{
		case "b1":
			// When costGold returns false, the else branch shows the before object and no buff is
			// set.
			if (GameFacadeManager.Instance.costGold(this.m, 0, 1, true))
			{
				if (!this.clickAter.activeSelf)
				{
					this.clickAter.SetActive(true);
					this.clickBefore.SetActive(false);
				}
				// On success the after object is shown, the speed buff flag is set and the button
				// is disabled.
				GameFacadeManager.Instance.speedBuff = true;
				GameFacadeManager.Instance.openTipTxt("获取速度提升");
				this.btn.isEnabled = false;
				this.btn.isEnabled = false;
			}
			else
			{
				this.clickBefore.SetActive(true);
				this.clickAter.SetActive(false);
			}
			break;
		case "b2":
			// b2 to b4 switch back to the before object first and leave the button enabled, so
			// these rows can be bought again.
			this.clickBefore.SetActive(true);
			this.clickAter.SetActive(false);
			if (GameFacadeManager.Instance.costGold(this.m, 0, 1, true))
			{
				// The item setter adds the assigned value, so each buy adds one to the stock.
				ConfigManager.GetInstance().currItem1 = 1;
				GameFacadeManager.Instance.openTipTxt("获取氮气");
				this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem1;
			}
			break;
		case "b3":
			this.clickBefore.SetActive(true);
			this.clickAter.SetActive(false);
			if (GameFacadeManager.Instance.costGold(this.m, 0, 1, true))
			{
				ConfigManager.GetInstance().currItem2 = 1;
				GameFacadeManager.Instance.openTipTxt("获取护盾");
				this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem2;
			}
			break;
		case "b4":
			this.clickBefore.SetActive(true);
			this.clickAter.SetActive(false);
			if (GameFacadeManager.Instance.costGold(this.m, 0, 1, true))
			{
				ConfigManager.GetInstance().currItem3 = 1;
				GameFacadeManager.Instance.openTipTxt("获取导弹");
				this.skillnumL.text = this.currentNumLable + ConfigManager.GetInstance().currItem3;
			}
			break;
		case "b5":
			if (GameFacadeManager.Instance.costGold(this.m, 0, 1, true))
			{
				if (!this.clickAter.activeSelf)
				{
					this.clickAter.SetActive(true);
					this.clickBefore.SetActive(false);
				}
				// Same flow as b1, but it sets accelerateBuff instead of speedBuff.
				GameFacadeManager.Instance.accelerateBuff = true;
				GameFacadeManager.Instance.openTipTxt("获取开场冲刺");
				this.btn.isEnabled = false;
				this.btn.isEnabled = false;
			}
			else
			{
				this.clickBefore.SetActive(true);
				this.clickAter.SetActive(false);
			}
			break;
		}
	}
}
