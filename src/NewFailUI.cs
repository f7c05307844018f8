/*
 * Runs the race-lost popup. Start plays the looping lose music and puts 50 into
 * ConfigManager.belongs, showing 50 on the coin label. Both buttons restore normal time, move the
 * game to a new state and close the popup.
 */
using UnityEngine;

public class NewFailUI : PopBase
{
    public UILabel jinbiL;
    public UILabel timeL;
    public UILabel levelL;
    public UIButton selectBtn;
    public UIButton againBtn;
    void Start()
    {
        SoundController.instance.PlayBgmSound("lose", true);
        UIEventListener.Get(selectBtn.gameObject).onClick = selectDown;
        UIEventListener.Get(againBtn.gameObject).onClick = againDown;
        ConfigManager.GetInstance().belongs = 50;
        jinbiL.text = string.Empty + 50;
    }

    /// <summary>
    /// Does not call base.Refresh. It sets isOpen, shows the mask, and runs the refresh hook and
    /// open tween directly.
    /// </summary>
    public override void Refresh(object refreshData)
    {
        isOpen = true;
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        OnRefresh();
        openTween();
    }

    private void linquDown(GameObject go)
    {
    }

    private void selectDown(GameObject go)
    {
        Time.timeScale = 1;
        GameFacadeManager.Instance.nextPage(GameState.backJinji);
        Exit();
    }

    private void againDown(GameObject go)
    {
        Time.timeScale = 1;
        GameFacadeManager.Instance.nextPage(GameState.backChuji);
        Exit();
    }
    /// <summary>
    /// Runs only OnExit, without base.Exit; any other cleanup in the base exit is not done here.
    /// </summary>
    public override void Exit()
    {
        OnExit();
    }

    void Update()
    {

    }
}
