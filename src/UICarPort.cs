/*
 * Drives the garage screen, where the player steps through cars by index, sees a 3D model and stat
 * bars for the selected car, and can unlock, upgrade or race it. The selected index idx drives
 * every step. The arrows change it, UpdateCarInfo rebuilds the model under the scene object named
 * CarPort, and updateBtn picks the price icons and label text before calling setCarSpeed.
 * setCarSpeed computes the bar targets and arms barExec, which Update runs each frame to animate
 * the bars. Unlock state, car levels and coins are read from and written to ConfigManager. Refresh
 * decides whether to open a gift page.
 */
using UnityEngine;

public class UICarPort : UIBase
{
	public UILabel fuckL;
	private bool isQiandao;

	public GameObject[] starArr;

	public UIButton libaoBtn;
	public UIButton meiritehuiBtn;

	public UIButton pveBtn;
	public UIButton qianghuaBtn;

	public UIButton leftArrowBtn;
	public UIButton rightArrowBtn;

	public UISprite[] dianArr;

	public UISprite carSp;
	public UISprite levelSp;

	public UIProgressBar speedBar;
	public UIProgressBar accBar;

	public UIProgressBar speedNextBar;
	public UIProgressBar accNextBar;

	public UILabel speedL;
	public UILabel accL;

	/// <summary>
	/// Bar targets in the 0..1 range, set by setCarSpeed; the Next pair is for the following
	/// upgrade level.
	/// </summary>
	private float accV;
	private float speedV;

	private float danqiV;
	private float coinV;

	private float accNextV;
	private float speedNextV;

	public UILabel qianghuaBtnL;
	/// <summary>
	/// Index of the car being shown. It wraps across the _carsCfgs count and keys every config,
	/// unlock and level lookup on this page.
	/// </summary>
	public int idx;
	/// <summary>
	/// Holds the found CarPort object until UpdateCarInfo replaces it with the spawned car model,
	/// which qianghuaEffect then uses as its effect parent.
	/// </summary>
	private GameObject go1;
	private Transform CarPort;

	/// <summary>
	/// Local pose for the spawned model. clearCarport copies it from an existing child of CarPort,
	/// so a new model appears where the old one stood.
	/// </summary>
	public Vector3 prePos = Vector3.zero;
	public Vector3 preElr = new Vector3(0, 157.39f, 0);

	public GameObject qhSp;
	public GameObject coinSp;
	public GameObject rmbSp;
	public GameObject lockSp;
	public GameObject manjiSp;

	public UILabel carname;

	public UICarPort()
	{
	}

	private static UICarPort instance = null;

	/// <summary>
	/// Set in Awake, so it is null before this page has woken.
	/// </summary>
	public static UICarPort Instance
	{
		get { return UICarPort.instance;}
	}

	/// <summary>
	/// The bar animation runs as a swappable per-frame step: setCarSpeed sets resetBar, resetBar
	/// sets updatebar, and updatebar sets idle once every bar reaches its target.
	/// </summary>
	private delegate void barmethod();

	private barmethod barExec;

	private void Awake()
	{
		UICarPort.instance = this;
	}

	public void chengjiuDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.chengjiu);
	}

	public void choujiangDown(GameObject go)
	{
		GameFacadeManager.Instance.nextPage(GameState.treasureUI);
	}

	public void meiritehuiDown(GameObject go)
	{
		GameFacadeManager.Instance.cnfirmLinqu();
	}

	public void scDown(GameObject go)
	{
		GameFacadeManager.Instance.nextPage(GameState.scUI);
	}

	public void addDown(GameObject go)
	{
		GameFacadeManager.Instance.nextPage(GameState.scUI);
	}

	private void Start()
	{
		UIEventListener.Get(this.pveBtn.gameObject).onClick = pveDown;
		UIEventListener.Get(this.qianghuaBtn.gameObject).onClick = qianghuaDown;

		UIEventListener.Get(this.leftArrowBtn.gameObject).onClick = leftArrowDown;
		UIEventListener.Get(this.rightArrowBtn.gameObject).onClick = rightArrowDown;

		UIEventListener.Get(this.libaoBtn.gameObject).onClick = libaoDown;

		ConfigManager.GetInstance().getPrefsCartype();
		this.clearCarport();

		this.barExec = idle;

		// Car 0 is unlocked on first use, so it can be raced without a purchase.
		if (!ConfigManager.GetInstance().isExistUnLockCar(0))
			ConfigManager.GetInstance().setUnlockCar(0);

		// updateBtn calls setCarSpeed again, and that second call only rearms resetBar, so the
		// bars still start from zero.
		this.setCarSpeed();
		this.updateBtn();
		// Restores normal time, which UIMatching's pause button sets to 0.
		Time.timeScale = 1;
	}

	private void Update()
	{
		Debug.Log("libao--- " + ConfigManager.GetInstance().libao);
		if (barExec != null)
		{
			barExec();
		}
		GameFacadeManager.Instance.backEscape();
	}

	private void clearCarport()
	{
		// If no object named CarPort exists, CarPort stays null and UpdateCarInfo spawns nothing.
		go1 = GameObject.Find("CarPort");
		if (go1 == null)
		{
			return;
		}
		CarPort = go1.transform;
		if (CarPort.childCount > 0)
		{
            this.prePos = CarPort.GetChild(0).localPosition;
            this.preElr = CarPort.GetChild(0).localEulerAngles;
			// Destroy is deferred to the end of the frame, so childCount stays fixed during this
			// loop and each child is removed.
			for (int i = 0; i < CarPort.childCount; i++)
			{
				Destroy(CarPort.GetChild(i).gameObject);
			}
		}
		UpdateCarInfo();
	}

	/// <summary>
	/// Each bar grows by deltaTime per frame until it reaches its target, so a bar going from 0 to
	/// 1 takes about one second. The first bar sets ok and any bar still short clears it, so
	/// animation stops once all four bars reach their targets.
	/// </summary>
	private void updatebar()
	{
		bool ok = false;

		if (speedBar.value >= speedV)
		{
			speedBar.value = speedV;
			ok = true;
		}
		else
		{
			speedBar.value += Time.deltaTime;
			ok = false;
		}

		if (accBar.value >= accV)
		{
			accBar.value = accV;
		}
		else
		{
			accBar.value += Time.deltaTime;
			ok = false;
		}

		if (speedNextBar.value >= speedNextV)
		{
			speedNextBar.value = speedNextV;
		}
		else
		{
			speedNextBar.value += Time.deltaTime;
			ok = false;
		}

		if (accNextBar.value >= accNextV)
		{
			accNextBar.value = accNextV;
		}
		else
		{
			accNextBar.value += Time.deltaTime;
			ok = false;
		}

		if (ok == true)
		{
			barExec = idle;
		}
	}

    private void idle()
    {

    }

    public void resetJL()
    {
        
    }

	public void pveDown(GameObject go)
	{
		// A locked car opens a purchase dialog instead of starting a race. The price is read from
		// qianghuaBtnL, which updateBtn fills with the current level's money for locked cars.
		if (!ConfigManager.GetInstance().isExistUnLockCar(idx))
		{
			if (rmbSp.gameObject.activeSelf)
			{
				GoumaiDefUI ui = UIManager.GetInstance().openUI(PageType.goumairmb) as GoumaiDefUI;
				ui.setFatherUI(this);
				ui.setText(int.Parse(qianghuaBtnL.text), 0, carname.text, levelSp.spriteName);
			}
			else
			{
				// With coins, the dialog depends on whether the balance covers the price. For
				// example, belongs 500 and price 800 gives -300 and opens goumaidef, while belongs
				// 1000 opens goumaitip with this page set as father.
				int sum = int.Parse(qianghuaBtnL.text);
				int temp = ConfigManager.GetInstance().belongs - sum;
				if (temp < 0)
				{
					GoumaiDefUI ui = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
					ui.setText(sum, 0, null);
				}
				else
				{
					GoumaiDefUI ui = UIManager.GetInstance().openUI(PageType.goumaitip) as GoumaiDefUI;
					ui.setFatherUI(this);
					ui.setText(sum, 0, "是否花费" + sum + "金币解锁此车");
				}
			}
			return;
		}

		// An unlocked car is chosen as the race car, and the level page opens in non-PvP mode.
		GameFacadeManager.isPvp = false;
		ConfigManager.GetInstance().chanceCartype(idx);
		GameFacadeManager.Instance.nextPage(GameState.LevelUI);
	}

	public override void matchContinue(bool isBuySucceed)
	{
		if (isBuySucceed)
		{
			int sum = int.Parse(qianghuaBtnL.text);
			// belongs is written only when the coin price was shown; with the rmb icon it is left
			// untouched here.
			if (!rmbSp.gameObject.activeSelf)
				ConfigManager.GetInstance().belongs = -sum;

			// Unlocking sets level 0 and selects the car. If the car is already unlocked, nothing
			// else changes.
			if (!ConfigManager.GetInstance().isExistUnLockCar(idx))
			{
				ConfigManager.GetInstance().setUnlockCar(idx);
				GameFacadeManager.Instance.openTipTxt("购买成功");
				ConfigManager.GetInstance().setCarLevel(idx, 0);
				ConfigManager.GetInstance().chanceCartype(idx);

                // Buying car 6 sets libao to 1, so later gift buttons open libao2 instead of
                // libao.
                if (idx == 6)
                {
                    ConfigManager.GetInstance().libao = 1;
                }

				this.updateBtn();
				return;
			}
		}
	}

	public void pvpDown(GameObject go)
	{
		// Without a link, a click only starts a connection; an empty username opens the touxiang
		// page instead of entering.
		if (!GameFacadeManager.Instance.linkOther)
		{
			GameFacadeManager.Instance.connetPlayer();
			return;
		}

		if (GameFacadeManager.Instance.username == string.Empty)
		{
			UIManager.GetInstance().openUI(PageType.touxiang);
			return;
		}

		enterPVP();
	}

	public void enterPVP()
	{
		GameFacadeManager.Instance.nextPage(GameState.jinjiUI);
	}

	private void qianghuaEffect()
	{
		// Runs only when a car model exists. The effect is parented to the carport page's go1
		// through getUI, which creates that page if it is not yet registered, and AutoDestroySkill
		// gets a destroyTime of 3 seconds.
		if (Instance.go1 != null)
		{
			GameObject go = Instantiate(Resources.Load(ResourcePathDefine.EffectPath + "SK_Recover")) as GameObject;
			go.transform.parent = (UIManager.GetInstance().getUI(PageType.carport) as UICarPort).go1.transform;
			go.transform.localPosition = Vector3.zero;
			go.transform.localEulerAngles = Vector3.zero;
			AutoDestroySkill scripts = go.AddComponent<AutoDestroySkill>();
			scripts.destroyTime = 3f;
            SoundController.instance.PlayEffectSound("shield-04", false, 100f);
		}
	}

	private void refreshStar(int l)
	{
		// Level l lights the first l stars. For example, l 3 becomes 2, so indexes 0, 1 and 2 are
		// shown, and level 0 hides every star.
		l--;
		for (int i = 0; i < starArr.Length; i++)
		{
			if (l >= i)
			{
				starArr[i].SetActive(true);
			}
			else
			{
				starArr[i].SetActive(false);
			}
		}
	}

	public void updateBtn()
	{
		// cc is the current level's config, nc the next level's and mc the highest level of this
		// car.
		QianghuaConfig cc = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, ConfigManager.GetInstance().getCarLevel(this.idx));
		QianghuaConfig nc = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, ConfigManager.GetInstance().getCarLevel(this.idx) + 1);
		QianghuaConfig mc = ConfigManager.GetInstance()._qianghuaCfgs.GetMaxLevel(this.idx);
		// At the top level, or without a config for the current level, the price icons are hidden,
		// the max marker is shown and the button is disabled.
		if ((cc == null) || (cc.level == mc.level))
		{
			this.qhSp.gameObject.SetActive(false);
			this.coinSp.gameObject.SetActive(false);
			this.rmbSp.gameObject.SetActive(false);
			this.lockSp.gameObject.SetActive(false);

			this.qianghuaBtnL.gameObject.SetActive(false);
			this.manjiSp.gameObject.SetActive(true);

			if (cc != null)
				this.refreshStar(cc.level);
			this.qianghuaBtn.enabled = this.qianghuaBtn.isEnabled = false;
			this.setCarSpeed();
			return;
		}
		this.manjiSp.gameObject.SetActive(false);
		this.qianghuaBtnL.gameObject.SetActive(true);
		this.qianghuaBtn.enabled = this.qianghuaBtn.isEnabled = true;
		// A locked car shows its current level's money with a lock, plus a coin icon when rmb is 0
		// and an rmb icon otherwise. qianghuaDown and pveDown treat the active rmb icon as the
		// signal to open the rmb dialog.
		if (!ConfigManager.GetInstance().isExistUnLockCar(this.idx))
		{
			if (cc.rmb == 0)
			{
				this.qhSp.gameObject.SetActive(false);
				this.coinSp.gameObject.SetActive(true);
				this.rmbSp.gameObject.SetActive(false);
				this.lockSp.gameObject.SetActive(true);
				this.qianghuaBtnL.text = cc.money.ToString();
			}
			else
			{
				this.qhSp.gameObject.SetActive(false);
				this.coinSp.gameObject.SetActive(false);
				this.rmbSp.gameObject.SetActive(true);
				this.lockSp.gameObject.SetActive(true);
				this.qianghuaBtnL.text = cc.money.ToString();
			}
		}
		else
		{
			// An unlocked car shows the upgrade icon and the next level's price, falling back to
			// the current price when no next level exists.
			this.qhSp.gameObject.SetActive(true);
			this.coinSp.gameObject.SetActive(false);
			this.rmbSp.gameObject.SetActive(false);
			this.lockSp.gameObject.SetActive(false);
			this.refreshStar(cc.level);
			if (nc != null)
			{
				this.qianghuaBtnL.text = nc.money.ToString();
			}
			else
			{
				this.qianghuaBtnL.text = cc.money.ToString();
			}
		}

		this.setCarSpeed();
	}

	public void qianghuaDown(GameObject go)
	{
		int gold = ConfigManager.GetInstance().belongs;
		int level = ConfigManager.GetInstance().getCarLevel(this.idx);
		QianghuaConfig cc = null;
		// A locked car is priced at its current level as the unlock cost; an unlocked one is
		// priced at level + 1 as the upgrade cost.
		if (!ConfigManager.GetInstance().isExistUnLockCar(this.idx))
		{
			cc = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, level);
		}
		else
		{
			cc = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, level + 1);
		}

		// The rmb icon sends every click to the rmb dialog before any coin check.
		if (this.rmbSp.gameObject.activeSelf)
		{
			GoumaiDefUI ui = UIManager.GetInstance().openUI(PageType.goumairmb) as GoumaiDefUI;
			ui.setFatherUI(this);
			ui.setText(int.Parse(qianghuaBtnL.text), 0, carname.text, levelSp.spriteName);
			return;
		}
		if (gold - cc.money < 0)
		{
			if (this.rmbSp.gameObject.activeSelf)
			{
			}
			else
			{
				GoumaiDefUI ui = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
				ui.setText(int.Parse(qianghuaBtnL.text), 0, null);
			}
			return;
		}
		ConfigManager.GetInstance().belongs = -cc.money;
		// An unlock writes the stored level back unchanged and does not count as an upgrade.
		if (!ConfigManager.GetInstance().isExistUnLockCar(this.idx))
		{
			ConfigManager.GetInstance().setUnlockCar(this.idx);
			GameFacadeManager.Instance.openTipTxt("购买成功");
			ConfigManager.GetInstance().setCarLevel(this.idx, level);
			ConfigManager.GetInstance().chanceCartype(this.idx);
			this.updateBtn();
			return;
		}

		// Upgrades bump both the lifetime and the daily upgrade counters and pass each one to
		// isChengjiuConditionFinish.
		level++;

		ConfigManager.GetInstance().historystrongCarChengjiu++;
		ConfigManager.GetInstance().isChengjiuConditionFinish(2, 16, ConfigManager.GetInstance().historystrongCarChengjiu);
		ConfigManager.GetInstance().daystrongCarChengjiu++;
		ConfigManager.GetInstance().isChengjiuConditionFinish(1, 16, ConfigManager.GetInstance().daystrongCarChengjiu);

		this.qianghuaBtnL.text = cc.money.ToString();

		ConfigManager.GetInstance().setCarLevel(this.idx, level);

		qianghuaEffect();
		GameFacadeManager.Instance.openTipTxt("强化" + level + "次");
		// Saves PlayerPrefs right after the new level is stored.
		PlayerPrefs.Save();
		this.setCarSpeed();
		this.updateBtn();
	}

	public void buycar()
	{
		// Uses the same unlock steps as qianghuaDown, but without checking or charging coins; the
		// stored level is written back unchanged.
		int level = ConfigManager.GetInstance().getCarLevel(this.idx);
		ConfigManager.GetInstance().setUnlockCar(this.idx);
		GameFacadeManager.Instance.openTipTxt("购买成功");
		ConfigManager.GetInstance().setCarLevel(this.idx, level);
		ConfigManager.GetInstance().chanceCartype(this.idx);
		this.updateBtn();
	}

	public void resetBar()
	{
		this.accBar.value = 0;
		this.speedBar.value = 0;

		accNextBar.value = 0;
		speedNextBar.value = 0;

		// Bars drop to zero for one frame, then updatebar grows them toward the targets set by
		// setCarSpeed.
		barExec = updatebar;
	}

	public void setCarSpeed()
	{
		CarConfig cc = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)this.idx);
		int level = ConfigManager.GetInstance().getCarLevel(this.idx);
		QianghuaConfig qc = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, level);
		QianghuaConfig qc2 = ConfigManager.GetInstance()._qianghuaCfgs.GetCfg(this.idx, level + 1);
		// Without a config for the current level, the labels and bars keep their old values and no
		// animation is armed.
		if (qc == null)
		{
			return;
		}
		this.refreshStar(qc.level);

		float maxSpeed = 368f;
		float maxAcc = 225f;
		// Bars are scaled by fixed maxima, so xianshiSpeed 184 gives a speed bar of 0.5.
		this.speedV = qc.xianshiSpeed / maxSpeed;
		this.speedL.text = qc.speed*8 + " KMH";

		this.accV = qc.acc / maxAcc;

		// The label shows 300 / acc seconds. For example, acc 150 gives 2, while acc 90 gives
		// 3.333..., whose text is longer than five characters and is cut to its first four, 3.33.
		float n = qc.acc / 10f;
		n = 10 / n * 3;
		string str = n.ToString();
		if(str.Length > 5)
			str = str.Substring(0, 4);
		this.accL.text = str + " S";

		// At the top level the next bars equal the current ones, so no gap shows between them.
		if (qc2 != null)
		{
			this.accNextV = qc2.acc / maxAcc;
			this.speedNextV = qc2.xianshiSpeed / maxSpeed;
		}
		else
		{
			this.accNextV = this.accV;
			this.speedNextV = this.speedV;
		}

		// An empty level sprite name falls back to a default sprite, and the default is written
		// into the config object itself.
		if(cc.level == string.Empty)
			cc.level = "youxitong_a";
		this.levelSp.spriteName = cc.level;
		this.carSp.spriteName = cc.carlogo;
        this.carname.text = cc.name;
		this.carSp.GetComponent<UISprite>().MakePixelPerfect();

		// Arming resetBar restarts the bar animation on the next frame.
		barExec = resetBar;
	}

	public void leftArrowDown(GameObject go)
	{
		this.idx--;
		// Wraps around, so idx 0 moves to the last car, count - 1.
		if (this.idx < 0)
		{
			this.idx = ConfigManager.GetInstance()._carsCfgs.GetCount() - 1;
		}
		UpdateCarInfo();
		updateBtn();
	}

	public void rightArrowDown(GameObject go)
	{
		this.idx++;
		// Moving past the last car returns idx to 0.
		if (this.idx >= ConfigManager.GetInstance()._carsCfgs.GetCount())
		{
			this.idx = 0;
		}
		UpdateCarInfo();
		updateBtn();
	}

	private void UpdateCarInfo()
	{
		CarConfig cc2 = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)this.idx);
		// Nothing is rebuilt when the config is missing or clearCarport found no CarPort object.
		if (cc2 != null && CarPort != null)
		{
			if (CarPort.childCount > 0)
			{
				for (int i = 0; i < CarPort.childCount; i++)
				{
					Destroy(CarPort.GetChild(i).gameObject);
				}
			}

			// The model is spawned at the saved pose and at double scale.
			this.go1 = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.CarModelPath + cc2.model));
			this.go1.transform.parent = this.CarPort;
			this.go1.transform.localPosition = this.prePos;
			this.go1.transform.localEulerAngles = this.preElr;
			this.go1.transform.localScale = new Vector3(2, 2, 2);

            KKUtils.AddHeadLightsEffect(go1.transform);
            KKUtils.AddHeadChedengsEffect(go1.transform);

			// A second copy of the same model is parented to the first, turned 180 degrees about Z
			// at local prePos with unit scale, so it inherits the doubled scale.
			GameObject go2 = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.CarModelPath + cc2.model));
			go2.transform.parent = this.go1.transform;
			go2.transform.localPosition = prePos;
			go2.transform.localEulerAngles = new Vector3(0, 0, 180);
			go2.transform.localScale = Vector3.one;
		}
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
        if (ConfigManager.GetInstance().libao == 1)
        {
            fuckL.text = "金币大礼包";
        }

		// A pending sign-in sets isQiandao, which keeps the gift popup from opening during this
		// same refresh.
		if (!ConfigManager.GetInstance().isSignin())
		{
			this.isQiandao = true;
			GameFacadeManager.Instance.connectQiandao();
		}

		GameFacadeManager.Instance.inCarPort = true;
		if (GameFacadeManager.Instance.IsCloseAudio)
		{
			GameObject cameraGO = GameObject.Find("Camera");
			if (cameraGO != null)
			{
				AudioSource s = cameraGO.GetComponent<AudioSource>();
				if (s != null)
					s.enabled = false;
			}
		}

		PlayerPrefs.Save();

		// Gift popups need canShowLibao, more than one entry and no sign-in during this refresh.
		if (!this.isQiandao && GameFacadeManager.Instance.canShowLibao && ConfigManager.GetInstance().enterCount > 1)
		{
			bool isGiftCar = ConfigManager.GetInstance().isExistUnLockCar(6);
			if (isGiftCar)
			{
				ConfigManager.GetInstance().libao = 1;
				fuckL.text = "金币大礼包";
			}
			// The first showing is guaranteed, and libaoShowCount keeps it from repeating. The
			// return skips the reset below only on a path where isQiandao is already false.
			if (GameFacadeManager.Instance.libaoShowCount == 0)
			{
				GameFacadeManager.Instance.libaoShowCount++;
                if (ConfigManager.GetInstance().libao == 0)
                {
                    UIManager.GetInstance().openUI(PageType.libao);
                }
                else
                {
                    UIManager.GetInstance().openUI(PageType.libao2);
                }
				return;
			}
			// Random.Range with ints excludes 5, so sj runs from 1 to 4 and later visits open a
			// gift page one time in four.
			int sj = UnityEngine.Random.Range(1, 5);
			if (sj == 1)
			{
                if (ConfigManager.GetInstance().libao == 0)
                {
                    UIManager.GetInstance().openUI(PageType.libao);
                }
                else
                {
                    UIManager.GetInstance().openUI(PageType.libao2);
                }
			}
		}
        this.isQiandao = false;
	}

    public void libaoDown(GameObject go)
    {
        bool isGiftCar = ConfigManager.GetInstance().isExistUnLockCar(6);
        if (isGiftCar)
        {
            ConfigManager.GetInstance().libao = 1;
            fuckL.text = "金币大礼包";
        }

        // libao values other than 0 and 1 open no page.
        if (ConfigManager.GetInstance().libao == 0)
        {
            UIManager.GetInstance().openUI(PageType.libao);
        }
        else if(ConfigManager.GetInstance().libao == 1)
        {
            UIManager.GetInstance().openUI(PageType.libao2);
        }
    }

	public void backDown(GameObject go)
	{
	}
}
