using UnityEngine;

/// <summary>
/// One row of the achievement list: ChengjiuUI fills the condition and reward labels and sets the
/// row state (claimable, not finished, claimed). The claim button pays the reward once.
/// </summary>
public class ChengjiuItem : MonoBehaviour
{
	public CjConfig cj;

	public UILabel coinL;

	public UILabel conditionL;

	public UIButton linquBtn;

	//排序用: 0_可领取, 1_未完成, 2_已领取
	public string lingQu;

	private void Start()
	{
		UIEventListener.Get(this.linquBtn.gameObject).onClick = this.linquDown;
	}

	//已领取
	public void linquCj()
	{
		this.linquBtn.gameObject.SetActive(false);
	}

	//可领取
	public void openCj()
	{
		this.linquBtn.gameObject.SetActive(true);
		this.linquBtn.isEnabled = true;
	}

	//未完成
	public void nofinishCj()
	{
		this.linquBtn.gameObject.SetActive(true);
		this.linquBtn.isEnabled = false;
	}

	private void linquDown(GameObject go)
	{
		if (this.cj == null || !this.cj.isFinish || this.cj.isLinqu)
		{
			return;
		}
		this.jiangli(this.cj.jiangliType1, this.cj.jiangliNum1);
		this.jiangli(this.cj.jiangliType2, this.cj.jiangliNum2);

		if (this.cj.chengjiuType == (int)ChengjiuType.dayType)
		{
			ConfigManager.GetInstance().setFinishDayChengjiu(this.cj, 1);
		}
		else
		{
			ConfigManager.GetInstance().setFinishHistoryChengjiu(this.cj, 1);
		}
		this.linquCj();

		ConfigManager.GetInstance().isRedSp();
		ConfigManager.GetInstance().isDayRedSp();
		ConfigManager.GetInstance().isHistoryRedSp();
	}

	//发放奖励, 数量为增量
	private void jiangli(int type, int num)
	{
		switch (type)
		{
			case (int)JiangliType.jinbi:
				ConfigManager.GetInstance().belongs = num;
				break;
			case (int)JiangliType.zuanshi:
				ConfigManager.GetInstance().diamond = num;
				break;
			case (int)JiangliType.skill1:
				ConfigManager.GetInstance().currItem1 = num;
				break;
			case (int)JiangliType.skill2:
				ConfigManager.GetInstance().currItem2 = num;
				break;
			case (int)JiangliType.skill3:
				ConfigManager.GetInstance().currItem3 = num;
				break;
			case (int)JiangliType.car:
				ConfigManager.GetInstance().setUnlockCar(num);
				break;
		}
	}
}
