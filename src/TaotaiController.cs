using UnityEngine;

/// <summary>
/// The elimination race (淘汰赛): each time the level's limit time runs out on the HUD clock the
/// last car is knocked out and the clock starts again; if the player is last, the race is lost. It
/// ends when the player has driven the level's laps or is the only car left, and the place gives the
/// stars as in the lap race: first three, second two, third one, lower loses.
/// </summary>
public class TaotaiController : MatchControllderBase
{
    protected override bool checkMatchStatus()
    {
        // The HUD shows ModelTimer minus tmpT as the time left in this round.
        matchUI.tmpT += Time.deltaTime;
        if (matchUI.tmpT >= ModelTimer)
        {
            matchUI.tmpT = 0;
            if (isBehindIsPlayer())
            {
                _rankIndex = 0;
                gameOver = false;
                return true;
            }
        }

        if (myCar.curLap >= cfg.finishLapNum || getPlayerCount() == 1)
        {
            int place = getCurrentIndex();
            if (place <= 3)
            {
                _rankIndex = 4 - place;
                gameOver = true;
            }
            else
            {
                _rankIndex = 0;
                gameOver = false;
            }
            return true;
        }
        return false;
    }

    /// <summary>
    /// Counts one won elimination race in the day and history counters, condition 32.
    /// </summary>
    protected override void matchChengjiu()
    {
        cm.finishTaotaiDayNum++;
        cm.finishTaotaiHistoryNum++;
        cm.isChengjiuConditionFinish(2, 32, cm.finishTaotaiHistoryNum);
        cm.isChengjiuConditionFinish(1, 32, cm.finishTaotaiDayNum);
    }
}
