using UnityEngine;

/// <summary>
/// The ladder race (竞技赛): the player against one driver, set by GernerateCar, over one lap (the
/// race HUD shows the lap count 1). Whoever completes the lap first wins.
/// </summary>
public class PvpMatchControler : MatchControllderBase
{
    const int LAPS = 1;

    // The opponent's car.
    public AIDriver driver;

    protected override bool checkMatchStatus()
    {
        if (myCar.curLap < LAPS && driver.curLap < LAPS)
        {
            return false;
        }
        gameOver = myCar.curLap >= LAPS;
        _rankIndex = gameOver ? 3 : 0;
        return true;
    }

    /// <summary>
    /// A lost ladder race offers the revenge rematch (ReverseUI), whose close leads to the loss page.
    /// </summary>
    protected override void gotoFailPage()
    {
        if (!UIManager.GetInstance().isExistPage(PageType.fuchou))
        {
            UIManager.GetInstance().openUI(PageType.fuchou);
        }
    }

    /// <summary>
    /// Counts one won ladder race in the day and history counters, condition 20.
    /// </summary>
    protected override void matchChengjiu()
    {
        cm.finishJinjiDayNum++;
        cm.finishJinjiHistoryNum++;
        cm.isChengjiuConditionFinish(2, 20, cm.finishJinjiHistoryNum);
        cm.isChengjiuConditionFinish(1, 20, cm.finishJinjiDayNum);
    }
}
