/*
 * Loading screen. Each frame it spins the loading sprite by k degrees around z, and each Refresh
 * shows a random tip and raises the shared mask to depth 120.
 */
using UnityEngine;

public class LoadUI : UIBase
{

    public int k = -3;
    public UILabel contentL;
    public UISprite jiazai;
	
	// Update is called once per frame
	void Update () {
	    // Applied per frame, not per second, so the spin speed depends on frame rate. The default
	    // of -3 turns it 3 degrees clockwise each frame.
	    jiazai.transform.Rotate(new Vector3(0,0,k));
	}

    public void setContentL()
    {
        // The int overload of Random.Range excludes its upper bound, so r is 1 to 19. Every value
        // has a case, which means the initial text stays only if this range changes.
        int r = UnityEngine.Random.Range(1, 20);
        string str = "比赛中使用技能可以获取成就";

        switch (r)
        {
            case 1:
                str = "比赛中使用氮气，可以瞬间提升车速，超过对手！";
                break;
            case 2:
                str = "每日特惠只需要1毛钱可拥有金币和道具";
                break;
            case 3:
                str = "成为高富帅后，我要买一辆布加迪！";
                break;
            case 4:
                str = "抽奖需要金币，但是可获得宝贝";
                break;
            case 5:
                str = "月卡实惠又超值，能够累计获得大量金币和道具";
                break;
            case 6:
                str = "在黄金赛中可以获得大量金币";
                break;
            case 7:
                str = "使用护盾，可以防止攻击";
                break;
            case 8:
                str = "使用导弹，可以攻击对手，使其减速";
                break;
            case 9:
                str = "每完成一个赛事站的最后一关都会获得奖励";
                break;
            case 10:
                str = "连续签到7次，可获得大量奖品";
                break;
            case 11:
                str = "每一关卡第一次获得三星都会有奖励";
                break;
            case 12:
                str = "不同的比赛模式，有不同的感觉";
                break;
            case 13:
                str = "强化赛车，可以提高赛车的属性";
                break;
            case 14:
                str = "名车碰撞，挑战极限，更多道具，更多精彩";
                break;
            case 15:
                str = "炫酷跑车任你选，速度与激情的较量.";
                break;
            case 16:
                str = "引擎轰鸣，释放激情!";
                break;
            case 17:
                str = "对面的美女看我，喜欢我还是车?";
                break;
            case 18:
                str = "多种3D场景，给您带来身灵其境的飙车快感";
                break;
            case 19:
                str = "抽奖需要金币，但是可获得宝贝";
                break;
            default:
                break;
        }
        contentL.text = str;
    }

    public override void Refresh(object refreshData)
    {
        base.Refresh(refreshData);
        setContentL();
        UIManager.GetInstance().maskUI.gameObject.SetActive(true);
        UIManager.GetInstance().setMaskDepth(120);
    }
}
