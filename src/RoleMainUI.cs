/*
 * Player profile popup. Refresh copies coins, diamonds, stamina, experience, level and name from
 * ConfigManager and GameFacadeManager into labels and bars, then rebuilds the car unlock grid and
 * the three daily achievement slots. Start wires the buttons before the first Refresh. The head
 * button opens the touxiang page.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class RoleMainUI : PopBase
{
	public UIButton closeBtn;

	public UIButton headBtn;

	public UIProgressBar expBar;

	public UIProgressBar tiliBar;

	public UILabel jinbiL;

	public UILabel diamondL;

	public UILabel expL;

	public UILabel tiliL;

	public UILabel levelL;

	public UISprite bgImg;

	public UILabel accL;

	public UILabel barLevelL;

	public UILabel barTiliL;

	public UILabel[] chengjiuL;

	public UILabel[] finishL;

	public CartPortItem[] itemArr;

	public FinishChengjiuItem[] finishCjArr;

	public UILabel nL;

	public int bindex = 1;

	private List<CjConfig> dayConfigs = new List<CjConfig>();

	public bool isFirst = true;

	public RoleMainUI()
	{
	}

	private void Start()
	{
		UIEventListener.Get(this.closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
		UIEventListener.Get(this.headBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.headDown);
		this.Refresh(null);
	}

	private void closeDown(GameObject go)
	{
		// Saves whatever the name label holds when the popup closes, since Refresh filled it from
		// this same field.
		GameFacadeManager.Instance.username = this.nL.text;
		MonoBehaviour.print(string.Concat("nltext     ", this.nL.text));
		base.Exit();
	}

	private void headDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.touxiang);
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		this.jinbiL.text = ConfigManager.GetInstance().belongs.ToString();
		this.diamondL.text = ConfigManager.GetInstance().diamond.ToString();
		this.setBindex(ConfigManager.GetInstance().getPrefsHeadImg());
		// Stamina is shown against a fixed maximum of 10: tili 7 gives bar value 0.7 and the text
		// 7/10.
		this.tiliBar.value = ConfigManager.GetInstance().tili / 10f;
		this.expBar.value = (float)ConfigManager.GetInstance().exp / (float)ConfigManager.EXP_LEVELUP;
		this.barTiliL.text = string.Concat(ConfigManager.GetInstance().tili.ToString(), "/", 10.ToString());
		this.barLevelL.text = string.Concat(ConfigManager.GetInstance().exp.ToString(), "/", ConfigManager.EXP_LEVELUP.ToString());
		this.levelL.text = ConfigManager.GetInstance().playerLevel.ToString();
		this.updateChengjiu();
		this.UpdateSelectCar();
		this.nL.text = GameFacadeManager.Instance.username;
	}

	private void Update()
	{
	}

	public void OnFinished()
	{
	}

	public void setBindex(int b)
	{
		this.bindex = b;
		// Builds the sprite name from the index, so 3 gives touxiang3. It also writes the index
		// back to prefs, so it is the one read on the next Refresh.
		this.bgImg.spriteName = string.Concat("touxiang", this.bindex);
		ConfigManager.GetInstance().setPrefsHeadImg(this.bindex);
	}

	public void UpdateSelectCar()
	{
		ConfigManager.GetInstance().getUnlockCar();
		string[] strArrs = ConfigManager.GetInstance()._cars;
		for (int i = 0; i < this.itemArr.Length; i++)
		{
			this.itemArr[i].toLock();
		}
		// Each entry of _cars is an index into itemArr. The scan stops at the first empty entry
		// and never reads the last element. For _cars of 2, 5 and an empty entry, items 2 and 5
		// unlock, and item 0 is unlocked afterwards in every case.
		for (int j = 0; j < strArrs.Length - 1; j++)
		{
			if (strArrs[j] == string.Empty)
			{
				break;
			}
			int num = int.Parse(strArrs[j]);
			this.itemArr[num].unlock();
		}
		this.itemArr[0].unlock();
	}

	public void updateChengjiu()
	{
		int num = 0;
		int num1 = 0;
		this.dayConfigs.Clear();
		CjsConfig cjsCfg = ConfigManager.GetInstance()._cjsCfgs;
		for (num1 = 0; num1 < cjsCfg.GetCount(); num1++)
		{
			CjConfig item = cjsCfg.cjs[num1];
			if (item.chengjiuType == (int)ChengjiuType.dayType)
			{
				this.dayConfigs.Add(item);
			}
		}
		// Needs at least three daily achievements; with fewer, the slots keep their previous text.
		if (this.dayConfigs.Count < 3)
		{
			return;
		}
		this.isFirst = false;
		for (num1 = 0; num1 < 3; num1++)
		{
			if (!this.finishCjArr[num1].isF)
			{
				this.isFirst = true;
			}
		}
		// isFirst is true while any of the three slots lacks isF. This method never clears isF, so
		// once all three slots have it set, later refreshes show daily achievements 4 to 6 in the
		// same slots instead of the first three.
		if (this.isFirst)
		{
			for (num1 = 0; num1 < 3; num1++)
			{
				// A slot counts as finished only when its config is both isFinish and isLinqu;
				// only that case sets isF.
				if (!this.dayConfigs[num1].isFinish || !this.dayConfigs[num1].isLinqu)
				{
					this.finishCjArr[num1].finishL.text = "未完成";
				}
				else
				{
					this.finishCjArr[num1].isF = true;
					this.finishCjArr[num1].finishL.text = "已完成";
				}
				this.finishCjArr[num1].chengjiuName.text = string.Concat(this.dayConfigs[num1].content, this.dayConfigs[num1].conditionNum, this.dayConfigs[num1].endcontent);
			}
		}
		else
		{
			for (num1 = 3; num1 < this.dayConfigs.Count; num1++)
			{
				// num counts filled slots, so at most three configs from index 3 onward are shown.
				if (num >= 3)
				{
					return;
				}
				if (!this.dayConfigs[num1].isFinish || !this.dayConfigs[num1].isLinqu)
				{
					this.finishCjArr[num].finishL.text = "未完成";
				}
				else
				{
					this.finishCjArr[num].isF = true;
					this.finishCjArr[num].finishL.text = "已完成";
				}
				this.finishCjArr[num].chengjiuName.text = string.Concat(this.dayConfigs[num1].content, this.dayConfigs[num1].conditionNum, this.dayConfigs[num1].endcontent);
				num++;
			}
		}
	}
}
