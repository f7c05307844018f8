/*
 * Popup for a ten-draw lottery. setContent shows ten rewards resolved through the treasure UI.
 * Confirm then grants every reward from startIndex to the end of the list and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;

public class LianxuChoujiang : PopBase {

    public UIButton confirmBtn;
    public List<LianxuItem> itemList = new List<LianxuItem>();
    public TreasureItem item;

    private TreasureUI treasureUI;
    private List<int> tmpList;
    public int startIndex;

	// Use this for initialization
	void Start () {
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;

        // Fetched lazily here and again in setContent, because setContent may run before Start.
        if (treasureUI == null)
        {
           treasureUI = UIManager.GetInstance().getUI(PageType.treasure) as TreasureUI;
        }
	}

    private void confirmDown(GameObject go)
    {
        jiangli();
        Exit();
    }

    public void setContent(List<int> bonusList)
    {
        tmpList = bonusList;
        TreasureItem currItem = null;
        if (treasureUI == null)
        {
            treasureUI = UIManager.GetInstance().getUI(PageType.treasure) as TreasureUI;
        }
        int k = bonusList.Count;
        // Reads indices 0 to 9, so bonusList and itemList each need at least ten entries.
        for (int i = 0; i < 10; i++)
        {
             currItem = treasureUI.getItem(bonusList[i]);
            itemList[i].setContent(currItem.Num.ToString(), currItem.spname);
        }
    }

    private void jiangli()
    {
        if (tmpList != null)
        {
            TreasureItem currItem = null;
            int p = 0;
            int l = 0;
            int d = 0;
            int x = 0;


            // Sums Num per itemType: 0 is coins, 1 to 3 are the three items, and 4 sets tili
            // directly. Example: types 0 (50), 0 (30) and 2 (1) give p = 80 and d = 1.
            for (int i = startIndex; i < tmpList.Count; i++)
            {
                currItem = treasureUI.getItem(tmpList[i]);
                if (currItem.itemType == 0)
                {
                    p += currItem.Num;
                }
                else if (currItem.itemType == 1)
                {
                    l += currItem.Num;
                }
                else if (currItem.itemType == 2)
                {
                    d += currItem.Num;
                }
                else if (currItem.itemType == 3)
                {
                    x += currItem.Num;
                }
                else if (currItem.itemType == 4)
                {
                    ConfigManager.GetInstance().tili = currItem.Num;
                }
            }

            int t =  ConfigManager.GetInstance().currItem1;
            t = ConfigManager.GetInstance().currItem2;
            t = ConfigManager.GetInstance().currItem3;
            // Each total is assigned once, after the loop, so type 4 is the only one written
            // inside the loop. An item of type 4 therefore uses the Num of the last such entry.
            ConfigManager.GetInstance().belongs = p;
            ConfigManager.GetInstance().currItem1 = l;
            ConfigManager.GetInstance().currItem2 = d;
            ConfigManager.GetInstance().currItem3 =x;
            GameFacadeManager.Instance.openTipTxt("成功领取 ");
        }
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
