/*
 * Settings popup with three toggles: sound effects, music and control mode. Each button flips a
 * property whose setter updates the GameFacadeManager flag and the on/off indicator. Refresh
 * pushes the stored flags back through the same setters.
 */
using UnityEngine;

public class SettingUI : PopBase
{
	public UIButton effectButton;

	public UIButton musicButton;

	public UIButton gracityBtn;

	public UIButton closeBtn;

	public GameObject offSp;

	public GameObject yinxiaoSp;

	public GameObject zhongli;

	public GameObject touch;

	public UILabel aLabel;

	/// <summary>
	/// The two sound fields start true. On the first Refresh, a stored on state hits the setter's
	/// equality check, so yinxiaoSp and offSp stay as set in the scene.
	/// </summary>
	private bool gameYinxiaoBool = true;

	private bool gameAudioBool = true;

	private bool touchBool = true;

	public bool GameYinxiaoBool
	{
		get
		{
			return this.gameYinxiaoBool;
		}
		set
		{
			// Returns early when the value is unchanged, so repeated Refresh calls don't toggle
			// the camera audio again.
			if (this.gameYinxiaoBool == value)
			{
				return;
			}
			this.gameYinxiaoBool = value;
			if (!this.gameYinxiaoBool)
			{
				GameFacadeManager.Instance.IsCloseYinxiao = true;
				this.yinxiaoSp.SetActive(true);
				// Sound effects are muted by disabling the AudioSource on the scene object named
				// Camera. If no such object exists, only the flag and the sprite change.
				GameObject cameraObj = GameObject.Find("Camera");
				if (cameraObj != null)
				{
					AudioSource audioSource = cameraObj.GetComponent<AudioSource>();
					audioSource.enabled = false;
				}
			}
			else
			{
				GameFacadeManager.Instance.IsCloseYinxiao = false;
				this.yinxiaoSp.SetActive(false);
				GameObject cameraObj = GameObject.Find("Camera");
				if (cameraObj != null)
				{
					AudioSource audioSource = cameraObj.GetComponent<AudioSource>();
					audioSource.enabled = true;
				}
			}
		}
	}

	public bool GameAudioBool
	{
		get
		{
			return this.gameAudioBool;
		}
		set
		{
			if (this.gameAudioBool == value)
			{
				return;
			}
			this.gameAudioBool = value;
			// Turning music on also restarts audioBgm; turning it off only sets IsCloseAudio and
			// shows offSp.
			if (this.gameAudioBool)
			{
				GameFacadeManager.Instance.IsCloseAudio = false;
				SoundController.instance.audioBgm.Play();
				this.offSp.SetActive(false);
			}
			else
			{
				GameFacadeManager.Instance.IsCloseAudio = true;
				this.offSp.SetActive(true);
			}
		}
	}

	public bool TouchBool
	{
		get
		{
			return this.touchBool;
		}
		set
		{
			// Unlike the sound setters, this one has no equality check. Every assignment,
			// including each Refresh, reapplies the sprites, the label and
			// GameFacadeManager.istouchGame.
			this.touchBool = value;
			if (!this.touchBool)
			{
				this.zhongli.SetActive(true);
				this.touch.SetActive(false);
				GameFacadeManager.istouchGame = false;
				this.aLabel.text = "重力";
			}
			else
			{
				this.zhongli.SetActive(false);
				this.touch.SetActive(true);
				GameFacadeManager.istouchGame = true;
				this.aLabel.text = "触屏";
			}
		}
	}

	public SettingUI()
	{
	}

	private void Start()
	{
		UIEventListener.Get(this.effectButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.effectDown);
		UIEventListener.Get(this.musicButton.gameObject).onClick = new UIEventListener.VoidDelegate(this.musicDown);
		UIEventListener.Get(this.gracityBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.gravityDown);
		UIEventListener.Get(this.closeBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.closeDown);
	}

	private void effectDown(GameObject go)
	{
		this.GameYinxiaoBool = !this.GameYinxiaoBool;
	}

	private void musicDown(GameObject go)
	{
		this.GameAudioBool = !this.GameAudioBool;
	}

	private void gravityDown(GameObject go)
	{
		this.TouchBool = !this.TouchBool;
	}

	private void closeDown(GameObject go)
	{
		base.Exit();
	}

	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		this.GameAudioBool = !GameFacadeManager.Instance.IsCloseAudio;
		this.GameYinxiaoBool = !GameFacadeManager.Instance.IsCloseYinxiao;
		this.TouchBool = GameFacadeManager.istouchGame;
	}
}
