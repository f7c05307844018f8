/*
 * Popup for a locked chapter. It reads the chapter index and name from the level page UI and
 * states how many stars unlock that chapter. Its start button opens the locked-match UI for that
 * chapter. UpdateContent must run before startDown, because only UpdateContent fetches ui.
 */
using UnityEngine;

public class JiesuoZhangjie : PopBase {
    public UILabel  zhangL;
    public UILabel contentL;
    private NewLevelUI ui;

	// Use this for initialization
	void Start () {
	
	}

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);

    }

    public void UpdateContent()
    {
        if (ui == null)
        {
            ui = UIManager.GetInstance().getUI(PageType.level) as NewLevelUI;
        }
      // Example: with Bindex 3 and NonPreMapNum 10, prevChapter is 2 and the condition comes from
      // level id 20. A Bindex of 1 is clamped so prevChapter stays 1.
      int prevChapter = ui.Bindex - 1;
        if (prevChapter == 0)
        {
            prevChapter = 1;
        }
        zhangL.text = "第" + ui.Bindex + "章:" + ui.levelName.text;
        int id = prevChapter * GameFacadeManager.NonPreMapNum;

        LevelConfig cfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(id);
        contentL.text = "完成上一章节全部关卡且获得"+ cfg.condition + "颗星解锁";
        ui.tt.SetActive(false);
    }

    public void cancelDown(GameObject go)
    {
        Exit();
    }

    public void startDown(GameObject go)
    {
        Exit();
        LockMatchUI lockMatch = UIManager.GetInstance().openUI(PageType.lockmatch) as LockMatchUI;
        lockMatch.bigLebel = ui.Bindex;
    }
   	
}
