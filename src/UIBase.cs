/*
 * Base for pages. Refresh places a page at its parent's origin, positions and activates its
 * uiUnits, and marks it open. Exit marks it closed, hides it and hides the shared mask, while
 * ExitDestroy destroys the units and the page. TreasureUI overrides Refresh and Exit and calls
 * these first.
 */
using UnityEngine;

public class UIBase : MonoBehaviour
{
    /// <summary>
    /// Child UI pieces; those with a KKUIGenerateUnit are positioned on refresh, and all are
    /// destroyed by ExitDestroy.
    /// </summary>
    public GameObject[] uiUnits;

    protected object OptionData;
    public bool isOpen;

    /// <summary>
    /// ui每个位置的初始化
    /// </summary>
    public void InitUnitPos()
    {
        // Positions the units without activating them.
        foreach (GameObject go in uiUnits)
        {
            if (go.GetComponent<KKUIGenerateUnit>())
            {
                go.GetComponent<KKUIGenerateUnit>().SetPos();
            }
        }
    }

    protected virtual void Start()
    {
    }


    // Update is called once per frame
    protected virtual void Update()
    {
    }


    public void SetOptionData(object obj)
    {
        OptionData = obj;
    }

    /// <summary>
    /// 刷新数据
    /// </summary>
    /// <param name="refreshData"></param>
    public virtual void Refresh(object refreshData)
    {
        // Zeroing localPosition places the page at its parent's origin before OnRefresh activates
        // it.
        transform.localPosition = Vector3.zero;
        isOpen = true;
        OnRefresh();
    }

    /// <summary>
    /// ui的第一次打开初始化，unity的Start已经被调用
    /// </summary>
    public virtual void Init()
    {
    }

    /// <summary>
    /// 退出页面
    /// </summary>
    public virtual void Exit()
    {
        isOpen = false;
        OnExit();

        UIManager.GetInstance().maskUI.gameObject.SetActive(false);
    }

    /// <summary>
    /// 退出页面
    /// </summary>
    public virtual void ExitDestroy()
    {
        // Unlike Exit, this leaves isOpen and the mask unchanged.
        OnExit();
        foreach (GameObject go in uiUnits)
        {
            Destroy(go);
        }
        Destroy(gameObject);
    }

    /// <summary>
    /// 退出的结果做一些对应的操作
    /// </summary>
    protected void OnExit()
    {
        gameObject.SetActive(false);
    }

    protected void OnRefresh()
    {
        // Units without a KKUIGenerateUnit are neither positioned nor activated.
        foreach (GameObject go in uiUnits)
        {
            if (go.GetComponent<KKUIGenerateUnit>())
            {
                go.GetComponent<KKUIGenerateUnit>().SetPos();
                if (!go.activeSelf)
                {
                    go.SetActive(true);
                }
            }
        }
        gameObject.SetActive(true);
    }

    public virtual void exitAfter()
    {

    }

    public virtual void matchContinue(bool isBuySucceed)
    {
    }
}
