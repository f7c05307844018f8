/*
 * Shop page with six purchase buttons. Refresh loads the shop page config once and splits its
 * comma lists into price and coin labels; Exit reopens the TopUI pane. A button click sends a
 * product code and index to Android through SoundController.callAndroid. orderNotify takes the
 * result string and, on success, sets the coin balance from the matching coin entry.
 */
using System;
using UnityEngine;

public class ShangchengUI : DangPage
{
    private string[] rarr;

	private string[] carr;

	private string[] marr;

	public UIButton[] btnArr;

	public UILabel[] rmbLArr;

	public UILabel[] coinLArr;

	public UILabel[] monthLArr;

	private PageConfig p;

	private TopUI topUI;

	private int h;

	private int N;

	public ShangchengUI()
	{
	}

	private void Start()
	{
        for (int i = 0; i < 6; i++)
        {
            UIEventListener uIEventListener = UIEventListener.Get(this.btnArr[i].gameObject);
            uIEventListener.onClick = new UIEventListener.VoidDelegate(this.btnDown);
        }
    }

	private string monthJiangli()
	{
        string empty = string.Empty;
        empty = string.Concat(new object[] { " ", GameFacadeManager.Instance.payMonth });
        empty = string.Concat(empty, "\n");
        return empty;
	}

	public void monthDown(GameObject go)
	{

	}

	public void payJiangli()
	{
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		int num = 0;
		if (this.topUI == null)
		{
			this.topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		this.topUI.closePane();
		if (GameFacadeManager.Instance.isShowShop)
		{
			GameFacadeManager.Instance.isShowShop = false;
			this.topUI.shopSp.gameObject.SetActive(true);
		}
		// The config is read and split only on the first Refresh. The six label pairs need at
		// least six entries in both peizhi and czpeizhi; a price entry of 6 shows as 6元.
		if (this.p == null)
		{
			this.p = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.shop.ToString());
			this.rarr = this.p.peizhi.Split(new char[] { ',' });
			this.carr = this.p.czpeizhi.Split(new char[] { ',' });
			this.marr = this.p.dhpeizhi.Split(new char[] { ',' });
			for (num = 0; num < 6; num++)
			{
				this.rmbLArr[num].text = string.Concat(this.rarr[num], "元");
                this.coinLArr[num].text = string.Concat(this.carr[num], "金币");
			}
		}
		this.updateMonthPane();
	}

	public override void Exit()
	{
		base.Exit();
		if (this.topUI == null)
		{
			this.topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
		}
		this.topUI.openPane();
	}

	public void backDown(GameObject go)
	{
	}

	public void duobaoDown(GameObject go)
	{
	}

	public void shopDown(GameObject go)
	{
	}

	private void Update()
	{
		GameFacadeManager.Instance.backEscape();
	}

	public void btnDown(GameObject go)
	{
		// Button GameObjects are named 1 to 6, and the name minus one is kept in N for
		// orderNotify. Button 3 gives index 2 and code 10003, and any index past 4 gives 10006.
		int num = int.Parse(go.name);
		num--;
		this.N = num;
		string str = "10006";
		if (num == 0)
		{
			str = "10001";
		}
		else if (num == 1)
		{
			str = "10002";
		}
		else if (num == 2)
		{
			str = "10003";
		}
		else if (num == 3)
		{
			str = "10004";
		}
		else if (num == 4)
		{
			str = "10005";
		}
		else
		{
			str = "10006";
		}
		SoundController.callAndroid("GameController", "receiveShangCheng", str, string.Concat(num, string.Empty));
	}

	private void orderNotify(string str)
	{
		// Success is a reply ending in 1|. The balance is set to, not increased by, the coin count
		// for the last clicked button.
		if (!str.EndsWith("1|"))
		{
			GameFacadeManager.Instance.openTipTxt("支付失败");
		}
		else
		{
			ConfigManager.GetInstance().belongs = int.Parse(this.carr[this.N]);
			GameFacadeManager.Instance.openTipTxt("购买成功");
		}
	}

	public void updateMonthPane()
	{
	}
}
