/*
 * A pre-start popup with a start button and three skill purchases. Each skill button charges
 * through costPage(PageType.readymatch). On success it shows a short label, hides that button and
 * sets a GameFacadeManager flag. startDown closes the popup, sets isNoStart on the current match
 * controller and restores time scale 1. On its first call it also finds the CarCamera on the main
 * camera and calls getTarget.
 */
using UnityEngine;
public class WangzhesqUI : PopBase
{
	public UIButton startBtn;
	public UIButton skill1Btn;
	public UIButton skill2btn;
	public UIButton skill3Btn;
	public UILabel buyLab;
	public TweenScale scaleTween;
	private CarCamera carCamera;
	void Start()
	{
		UIEventListener.Get(this.startBtn.gameObject).onClick = new UIEventListener.VoidDelegate (this.startDown);
		UIEventListener.Get(this.skill1Btn.gameObject).onClick = new UIEventListener.VoidDelegate (this.skill1Down);
		UIEventListener.Get(this.skill2btn.gameObject).onClick = new UIEventListener.VoidDelegate (this.skill2Down);
		UIEventListener.Get(this.skill3Btn.gameObject).onClick = new UIEventListener.VoidDelegate (this.skill3Down);
		this.Refresh(null);
	}
	public void startDown(GameObject go)
	{
		this.Exit();
		MatchControllderBase.currentMatchController.isNoStart = true;
		Time.timeScale = 1f;
		Time.timeScale = 1f;
		// The camera is cached, so getTarget runs only on the first startDown of this instance.
		if (this.carCamera == null)
		{
			this.carCamera = Camera.main.GetComponent<CarCamera>();
			this.carCamera.getTarget();
		}
	}
	public void skill1Down(GameObject go)
	{
		bool flag = GameFacadeManager.Instance.costPage(PageType.readymatch, true);
		if (flag)
		{
			this.tobuylab("开场自动加速生效");
			this.skill1Btn.gameObject.SetActive(false);
			GameFacadeManager.Instance.accelerateBuff = true;
		}
	}
	public void skill2Down(GameObject go)
	{
		bool flag = GameFacadeManager.Instance.costPage(PageType.readymatch, true);
		if (flag)
		{
			this.tobuylab("闪电自动释放生效");
			this.skill2btn.gameObject.SetActive(false);
			GameFacadeManager.Instance.bttl2 = true;
		}
	}
	private void tobuylab(string t)
	{
		this.buyLab.gameObject.SetActive(true);
		this.buyLab.text = t;
		this.scaleTween.enabled = true;
		this.scaleTween.ResetToBeginning();
		// CancelInvoke drops a pending closelab from an earlier buy, so the label stays a full
		// second after the latest one.
		base.CancelInvoke();
		base.Invoke("closelab", 1f);
	}
	private void closelab()
	{
		this.buyLab.gameObject.SetActive(false);
	}
	public void skill3Down(GameObject go)
	{
		bool flag = GameFacadeManager.Instance.costPage(PageType.readymatch, true);
		if (flag)
		{
			this.tobuylab("全程护盾生效");
			this.skill3Btn.gameObject.SetActive(false);
			GameFacadeManager.Instance.bttl3 = true;
		}
	}
	private void Update()
	{
	}
}
