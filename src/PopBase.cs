using UnityEngine;

/// <summary>
/// Base for modal popups. Opening records the popup as popbase so Escape in the HUD can close it,
/// and shows the mask at depth 250.
/// </summary>
public class PopBase : UIBase {

    TopUI top;

    public override void Refresh(object refreshData) {
        base.Refresh(refreshData);
        GameFacadeManager.Instance.popbase = this;
        UIManager.GetInstance().maskPanel.depth = 250;
        isOpen = true;
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        openTween();
    }

    public virtual void openTween() { }

    /// <summary>
    /// Requires uiUnits to have at least one entry; it scales the first one from 1 to 0 over 0.5 s.
    /// </summary>
    public void closeTween() {
        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
        TweenScale tw = TweenScale.Begin(uiUnits[0].gameObject, 0.5f, Vector3.zero);
        tw.method = UITweener.Method.EaseInOut;
        tw.from = new Vector3(1f, 1f, 1f);
        tw.to = Vector3.zero;

        tw.PlayForward();
    }

    public override void Exit() {
        base.Exit();

        isOpen = false;
        // Resets only the mask depth; the mask object is hidden by closeTween.
        UIManager.GetInstance().maskPanel.depth = 23;
    }
}
