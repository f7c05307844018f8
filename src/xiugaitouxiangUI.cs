/*
 * Name entry popup. Refresh raises the shared mask to depth 90 behind it, Exit drops the mask back
 * to 23, and confirm checks the label text before saving it as the PvP player name.
 */
using UnityEngine;

public class xiugaitouxiangUI : PopBase{

	public UIButton closebtn;

	
	public UIButton confirmBtn;

	public UILabel nameL;
	
	private JinjibisaiUI jinjiUI;
	// Use this for initialization
	void Start () 
	{
		UIEventListener.Get( closebtn.gameObject ).onClick = closeDown;
		UIEventListener.Get( confirmBtn.gameObject ).onClick = confirmDown;
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	private void closeDown(GameObject go)
	{
		Exit();
	}
	
	private void confirmDown(GameObject go)
	{
		// The label also shows the error messages, so an empty name, or either message text still
		// in the label, counts as no name.
		if(nameL.text == string.Empty || nameL.text == "请输入名字!" || nameL.text == "参数不能为空")
		{
			nameL.text ="请输入名字!";
			return;
		}
		// Length counts UTF-16 chars, so six Chinese characters pass and any seven-character name
		// is rejected without saving.
		if(nameL.text.Length > 6)
		{
			nameL.text="不能超过6个字符";
			return;
		}
		else
		{
			GameFacadeManager.Instance.savePvpPlayer(nameL.text);
			
		}
	   
	}

	
	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
		UIManager.GetInstance().maskUI.gameObject.SetActive(true);
		UIManager.GetInstance().setMaskDepth(90);
		
	}
	public override void Exit()
	{
		base.Exit();
		UIManager.GetInstance().setMaskDepth(23);
	}
	
	public void close()
	{
		Exit();
		// Opened from the player summary: the name shows there, and the summary stays open.
		UIBase role = UIManager.GetInstance().isExistPage(PageType.role) ? UIManager.GetInstance().getUI(PageType.role) : null;
		if (role != null && role.isOpen)
		{
			role.Refresh(null);
			return;
		}
		UICarPort.Instance.enterPVP();
	}
	
	

}
