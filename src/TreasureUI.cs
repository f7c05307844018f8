/*
 * Runs a sixteen-slot prize wheel page with a single draw and a ten-draw run, each paid for with
 * gold before it starts. A draw rolls a weighted target slot from the page config. Then a
 * per-frame delegate, exec, steps a highlight around treasureArr, first speeding up and then
 * slowing down, until eight full laps plus the target are done, and the prize is granted. Update
 * runs exec every frame, and the draw methods swap exec between phases and back to idle. The
 * single draw grants the lit slot's configured prize, while the ten-draw run grants from a fixed
 * table keyed by slot number. IsForbidden is true while no draw runs and gates the draw buttons,
 * the back key and the top bar.
 */
using UnityEngine;
using System.Collections.Generic;

public class TreasureUI : UIBase
{
        public UILabel oneL;
        public UILabel mutiL;
        public int oneMoney;
        public int mutiMoney;
        private TopUI topUI;
        public UIButton jumpBtn;
        /// <summary>
        /// True while no draw is running: the draw buttons are usable and Update forwards the back
        /// key. It starts true, so the setter's first real change happens when a draw begins.
        /// </summary>
        private bool isForbidden = true;
        delegate void runMeth();

        /// <summary>
        /// Setting the current value again does nothing. A change enables or disables both draw
        /// buttons, as components and through NGUI's isEnabled, and passes the flag to the top bar,
        /// which Refresh or Exit must have fetched first.
        /// </summary>
        public bool IsForbidden
        {
                get
                {
                        return isForbidden;
                }
                set
                {
                        if (isForbidden == value)
                        {
                                return;
                        }
                        isForbidden = value;
                        oneBtn.enabled = isForbidden;
                        mutibtn.enabled = isForbidden;
                        oneBtn.isEnabled = isForbidden;
                        mutibtn.isEnabled = isForbidden;
                        topUI.forbiddenBtn(isForbidden);
                }
        }
        /// <summary>
        /// Comma lists from the treasure page config, one entry per slot: prize type, amount, and a
        /// draw weight out of 100 used by backJilv.
        /// </summary>
        private string[] typeArr;
        private string[] numArr;
        private string[] rankArr;
        /// <summary>
        /// The sixteen wheel slots, indexed 0 to 15 in stepping order; duobao and mduobao wrap at
        /// 16.
        /// </summary>
        public TreasureItem[] treasureArr;
        public UIButton oneBtn;
        public UIButton mutibtn;
        public Transform caport;
        public UISprite sp;
        /// <summary>
        /// Closes this page before moving the game to the scUI state.
        /// </summary>
        public void scDown(GameObject go)
        {
                Exit();
                GameFacadeManager.Instance.nextPage(GameState.scUI);
        }
        public void backDown(GameObject go)
        {
        }

        /// <summary>
        /// Undoes Refresh: it hides the shared mask and reopens the top bar's pane that Refresh
        /// closed, fetching the top bar first if this page was never refreshed.
        /// </summary>
        public override void Exit()
        {
                base.Exit();

                UIManager.GetInstance().maskUI.gameObject.SetActive(false);
                if (topUI == null)
                {
                        topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
                }
                topUI.openNoAddPane();
        }
        /// <summary>
        /// Runs each time the page is shown: it parks exec on idle, shows the mask, closes the top
        /// bar's pane, hides the skip button until a ten-draw starts, clears the prize name and
        /// prints both prices. Reassigning onClick replaces the handler rather than adding one.
        /// </summary>
        public override void Refresh(object refreshData)
        {
                base.Refresh(refreshData);
                UIEventListener.Get(jumpBtn.gameObject).onClick = jumpDown;
                exec = idle;

                UIManager.GetInstance().maskUI.gameObject.SetActive(true);
                if (topUI == null)
                {
                        topUI = UIManager.GetInstance().getUI(PageType.top) as TopUI;
                }
                topUI.closeNoAddPane();

                jumpBtn.gameObject.SetActive(false);
                label.text = string.Empty;
                oneL.text = oneMoney.ToString();
                mutiL.text = mutiMoney.ToString();
        }


        /// <summary>
        /// A single draw starts only if costGold returns true for oneMoney; otherwise a tip is
        /// shown and nothing else changes. The button is disabled while a draw runs, so a spin
        /// cannot be restarted midway.
        /// </summary>
        public void oneDown(GameObject go)
        {
                if (!GameFacadeManager.Instance.costGold(oneMoney, 0, false, true))
                {
                        GameFacadeManager.Instance.openTipTxt("金币不足");
                        return;
                }
                startOneDuobao();
        }
        /// <summary>
        /// When gold is short, this opens the purchase page with the ten-draw price instead of
        /// showing a tip. bonuList is cleared first so it holds only this run's slots.
        /// </summary>
        public void muitiDown(GameObject go)
        {
                if (!GameFacadeManager.Instance.costGold(mutiMoney, 0, false, true))
                {
                        GoumaiDefUI def = UIManager.GetInstance().openUI(PageType.goumaidef) as GoumaiDefUI;
                        def.setText(mutiMoney, 0, null, null);
                        return;
                }
                bonuList.Clear();
                startMutiDuobao();

        }

        public void duihuanDown(GameObject go)
        {
                Exit();
                GameFacadeManager.Instance.nextPage(GameState.scUI);
        }

        /// <summary>
        /// Skips the rest of a ten-draw run and acts only while a draw is running. jumpCalc rolls a
        /// slot for every draw not yet granted: after three granted draws (mutiIndex 3), seven more
        /// are appended. The skip page gets the list and where the rolled part begins. The wheel is
        /// then stopped, unlocked and its highlight cleared; the N rolled by resetDuobao goes
        /// unused.
        /// </summary>
        private void jumpDown(GameObject go)
        {

                if (!isForbidden)
                {
                        exec = idle;
                        jumpCalc();
                        LianxuChoujiang cj = UIManager.GetInstance().openUI(PageType.jump) as LianxuChoujiang;
                        cj.startIndex = mutiIndex;
                        cj.setContent(bonuList);
                        IsForbidden = true;
                        resetDuobao();
                        jumpBtn.gameObject.SetActive(false);
                }
        }
        /// <summary>
        /// Maps -1 to 15, so stepping back from slot 0 lands on the last slot; other values index
        /// treasureArr directly.
        /// </summary>
        public TreasureItem getItem(int tmp)
        {
                if (tmp == -1)
                {
                        tmp = 15;
                }
                return treasureArr[tmp];
        }
        private void idle()
        {
        }
        /// <summary>
        /// Time spent in wait since the last ten-draw spin ended.
        /// </summary>
        float waitTimer;
        float beishu;
        /// <summary>
        /// Seconds each highlight step lasts; the quick phases lower it and the slow phases raise
        /// it.
        /// </summary>
        float speed = 0.2f;
        float tmpspeed = 0.1f;
        /// <summary>
        /// Moves the highlight to slot n, hiding the previous slot's cover and copying n's icon and
        /// name into the centre display. currPane remembers n so resetDuobao can clear it. For n 0
        /// the previous slot, 15, is not touched here, because the lap wrap has already hidden it.
        /// </summary>
        void setItem(int n)
        {
                int lastN = n - 1;
                if (lastN > -1)
                {
                        treasureArr[lastN].dangban.gameObject.SetActive(false);
                }
                treasureArr[n].dangban.gameObject.SetActive(true);
                sp.atlas = treasureArr[n].sp.atlas;
                sp.spriteName = treasureArr[n].sp.spriteName;

                label.text = treasureArr[n].treasureNameLab.text;
                currPane = n;
        }

        public UILabel label;
        /// <summary>
        /// Steps taken in the current spin; the fast phase ends only after more than 128.
        /// </summary>
        public int stepCount;
        /// <summary>
        /// Time.timeScale goes back to 1 so the deltaTime-driven steps run at normal pace.
        /// </summary>
        void startOneDuobao()
        {
                Time.timeScale = 1;
                speed = 0.2f;
                IsForbidden = false;
                resetDuobao();
                exec = quickDuobao;
        }

        /// <summary>
        /// Grants the single-draw prize from slot n's own config. itemType 0 to 3 write item.Num to
        /// the gold or an item field of ConfigManager, and 4 unlocks car item.Num; any other type
        /// grants nothing. In every case the draw ends, with the buttons unlocked and exec back on
        /// idle.
        /// </summary>
        void JiangliType(int n)
        {
                TreasureItem item = treasureArr[n];
                if (item.itemType == 0)
                {
                        ConfigManager.GetInstance().belongs = item.Num;
                        GameFacadeManager.Instance.openTipTxt("金币 +" + item.Num);
                }
                else if (item.itemType == 1)
                {
                        ConfigManager.GetInstance().currItem1 = item.Num;
                        GameFacadeManager.Instance.openTipTxt("氮气 +" + item.Num);
                }
                else if (item.itemType == 2)
                {
                        ConfigManager.GetInstance().currItem2 = item.Num;
                        GameFacadeManager.Instance.openTipTxt("护盾 +" + item.Num);
                }
                else if (item.itemType == 3)
                {
                        ConfigManager.GetInstance().currItem3 = item.Num;
                        GameFacadeManager.Instance.openTipTxt("导弹 +" + item.Num);
                }


                else if (item.itemType == 4)
                {
                        ConfigManager.GetInstance().setUnlockCar(item.Num);
                        GameFacadeManager.Instance.openTipTxt("恭喜抽中" + item.carname);
                }
                IsForbidden = true;
                exec = idle;
        }
        /// <summary>
        /// Rolls 1 to 100 and walks the weights, giving each non-zero weight the next run of that
        /// many numbers. With weights 10,0,30,60 and a roll of 25, slot 0 covers 1 to 10, slot 1 is
        /// skipped, and slot 2 covers 11 to 40 and is returned. A roll above the weight total
        /// returns 0.
        /// </summary>
        private int backJilv()
        {
                int randomRank = UnityEngine.Random.Range(1, 101);
                int cnts = rankArr.Length;
                int srcReward = 0;
                int minReward = 0;
                int maxReward = 0;
                int currRank = 0;
                for (int i = 0; i < cnts; i++)
                {
                        currRank = int.Parse(rankArr[i]);
                        if (currRank == 0)
                        {
                                continue;
                        }
                        srcReward = currRank;
                        minReward = maxReward + 1;
                        maxReward += srcReward;
                        if (randomRank >= minReward && randomRank <= maxReward)
                        {
                                return i;
                        }
                }
                return 0;
        }

        /// <summary>
        /// Slot currently highlighted, 0 to 15.
        /// </summary>
        int index;
        /// <summary>
        /// Steps left to the target. It starts at the slot plus 128 and drops by 16 per lap, so
        /// after eight laps it equals the target slot.
        /// </summary>
        int N;

        /// <summary>
        /// Advances one slot. On a lap, index reaching 16 hides slot 15, wraps to 0 and lowers N by
        /// 16. The prize fires on the step past the target. With target 2, index goes to 3, 3 &gt;
        /// 2 calls JiangliType(2), and because exec becomes idle, setItem(3) never runs and slot 2
        /// stays lit.
        /// </summary>
        private void duobao()
        {
                stepTimer = 0;
                index++;
                if (index == 16)
                {
                        treasureArr[index - 1].dangban.gameObject.SetActive(false);
                        index = 0;
                        N = N - 16;
                        // Index wraps at 16 before it can pass 15, so a target of 15 is met here:
                        // that wrap takes N from 15 to -1.
                        if (N < 0)
                        {
                                N = 15;
                                JiangliType(N);
                                return;
                        }
                }
                if (index > N)
                {
                        JiangliType(N);
                }
        }

        /// <summary>
        /// Shows the skip button and starts the first of M spins with mutiIndex 0.
        /// </summary>
        void startMutiDuobao()
        {
                jumpBtn.gameObject.SetActive(true);
                Time.timeScale = 1;
                speed = 0.2f;
                stepCount = 0;
                IsForbidden = false;
                mutiIndex = 0;
                resetDuobao();
                exec = runQuickMutiDuobao;
        }

        /// <summary>
        /// Begins a spin from slot 0: it clears step counters, hides the last lit slot and rolls a
        /// new target, adding 128 so the wheel runs eight full laps before it can stop.
        /// </summary>
        void resetDuobao()
        {
                stepTimer = 0;
                stepCount = 0;
                index = 0;
                treasureArr[currPane].dangban.gameObject.SetActive(false);
                N = backJilv();
                N = N + 128;
        }

        /// <summary>
        /// Slots won in the current ten-draw run, in order, plus the rolled remainder on a skip.
        /// </summary>
        List<int> bonuList = new List<int>();
        void jumpCalc()
        {
                for (int i = mutiIndex; i < M; i++)
                {
                        bonuList.Add(backJilv());
                }
        }

        /// <summary>
        /// Number of draws in a ten-draw run.
        /// </summary>
        private int M = 10;

        /// <summary>
        /// Fast phase of a single draw. Each frame adds deltaTime and shows the current slot; once
        /// stepTimer passes speed, one step is taken and speed drops by 0.01, reaching a floor of
        /// 0.01 after about nineteen steps. At the floor, more than 128 steps hand over to
        /// slowDuobao. Target 0 is reached on step 129, still inside this phase. duobao resets
        /// stepTimer, so at most one step is taken per frame.
        /// </summary>
        void quickDuobao()
        {
                if (speed <= 0.01f)
                {
                        speed = 0.01f;
                        if (stepCount > 128)
                        {

                                stepTimer = 0;
                                exec = slowDuobao;
                                return;
                        }

                }
                stepTimer += Time.deltaTime;
                setItem(index);

                if (stepTimer > speed)
                {
                        stepCount++;
                        speed -= 0.01f;
                        duobao();
                }

        }

        /// <summary>
        /// Slow phase: each step adds 0.1 s, so speed goes from 0.01 to 0.11, then 0.21, then caps
        /// at 0.3, easing the wheel onto the target.
        /// </summary>
        void slowDuobao()
        {
                stepTimer += Time.deltaTime;
                setItem(index);

                if (stepTimer > speed)
                {
                        speed += 0.1f;
                        if (speed > 0.3f)
                        {
                                speed = 0.3f;
                        }

                        duobao();
                }
        }

        /// <summary>
        /// Ten-draw counterpart of slowDuobao, stepping through mduobao.
        /// </summary>
        void runSlowMutiDuobao()
        {
                stepTimer += Time.deltaTime;
                setItem(index);

                if (stepTimer > speed)
                {
                        speed += 0.1f;
                        if (speed > 0.3f)
                        {
                                speed = 0.3f;
                        }

                        mduobao();
                }
        }

        /// <summary>
        /// Ten-draw counterpart of quickDuobao with the same timing, stepping through mduobao.
        /// </summary>
        void runQuickMutiDuobao()
        {
                if (speed <= 0.01f)
                {
                        speed = 0.01f;
                        if (stepCount > 128)
                        {

                                stepTimer = 0;
                                exec = runSlowMutiDuobao;
                                return;
                        }

                }
                stepTimer += Time.deltaTime;
                setItem(index);

                if (stepTimer > speed)
                {

                        stepCount++;
                        speed -= 0.01f;
                        mduobao();
                }
        }

        /// <summary>
        /// Uses the same stepping and lap rule as duobao, but instead of granting directly it
        /// switches exec to jiangli, so the prize is recorded and granted on the next frame.
        /// </summary>
        void mduobao()
        {
                stepTimer = 0;
                index++;
                if (index == 16)
                {
                        treasureArr[index - 1].dangban.gameObject.SetActive(false);
                        index = 0;
                        N = N - 16;
                        // As in duobao, a wrap that leaves N below zero settles on slot 15.
                        if (N < 0)
                        {
                                N = 15;
                                exec = jiangli;
                                return;
                        }
                }
                if (index > N)
                {
                        exec = jiangli;
                }
        }
        /// <summary>
        /// Runs once per spin, since JiangliMutiType replaces exec.
        /// </summary>
        void jiangli()
        {
                bonuList.Add(N);
                JiangliMutiType(N);
        }
        /// <summary>
        /// Draws granted so far in the current ten-draw run, 0 to M.
        /// </summary>
        int mutiIndex;

        /// <summary>
        /// Grants by slot number from a fixed table, independent of treasureArr's config. It resets
        /// speed and stepCount for the next spin. After the Mth draw it hides the skip button,
        /// unlocks and idles; otherwise it pauses in wait.
        /// </summary>
        void JiangliMutiType(int N)
        {
                stepCount = 0;
                speed = 0.2f;

                switch (N)
                {
                        case 0:
                                ConfigManager.GetInstance().belongs = 5000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +5000");

                                break;
                        case 1:
                                ConfigManager.GetInstance().setUnlockCar(5);
                                GameFacadeManager.Instance.openTipTxt("恭喜抽中法拉利");
                                break;
                        case 2:
                                ConfigManager.GetInstance().belongs = 3000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +3000");

                                break;
                        case 3:
                                ConfigManager.GetInstance().setUnlockCar(9);
                                GameFacadeManager.Instance.openTipTxt("恭喜抽中布拉迪");
                                break;
                        case 4:
                                ConfigManager.GetInstance().currItem1 = 3;
                                GameFacadeManager.Instance.openTipTxt("冲刺+3");

                                break;
                        case 5:
                                ConfigManager.GetInstance().belongs = 20000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +20000");
                                break;
                        case 6:
                                ConfigManager.GetInstance().currItem2 = 3;
                                GameFacadeManager.Instance.openTipTxt("防御+3");

                                break;
                        case 7:
                                ConfigManager.GetInstance().belongs = 5000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +5000");
                                break;
                        case 8:
                                ConfigManager.GetInstance().setUnlockCar(6);
                                GameFacadeManager.Instance.openTipTxt("恭喜抽中兰博基尼");
                                break;
                        case 9:
                                ConfigManager.GetInstance().currItem3 = 3;
                                GameFacadeManager.Instance.openTipTxt("闪电+3");
                                break;
                        case 10:
                                ConfigManager.GetInstance().belongs = 10000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +10000");
                                break;
                        case 11:
                                ConfigManager.GetInstance().currItem1 = 3;
                                GameFacadeManager.Instance.openTipTxt("冲刺+3");
                                break;
                        case 12:
                                ConfigManager.GetInstance().belongs = 3000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +3000");
                                break;
                        case 13:
                                ConfigManager.GetInstance().setUnlockCar(4);
                                GameFacadeManager.Instance.openTipTxt("恭喜抽中大黄蜂");
                                break;
                        case 14:
                                ConfigManager.GetInstance().belongs = 9000;
                                GameFacadeManager.Instance.openTipTxt("获取金币 +9000");
                                break;
                        case 15:
                                ConfigManager.GetInstance().currItem3 = 3;
                                GameFacadeManager.Instance.openTipTxt("闪电+3");
                                break;
                }
                mutiIndex++;
                if (mutiIndex >= M)
                {
                        jumpBtn.gameObject.SetActive(false);
                        IsForbidden = true;
                        exec = idle;
                }
                else
                {
                        exec = wait;
                }

        }

        /// <summary>
        /// Runs between ten-draw spins. After the pause, resetDuobao rolls the next target and the
        /// quick phase restarts; speed is already back to 0.2.
        /// </summary>
        void wait()
        {
                waitTimer += Time.deltaTime;
                // waitTimer is only cleared here, so each pause between ten-draw spins lasts just over
                // one second.
                if (waitTimer > 1)
                {
                        waitTimer = 0;
                        resetDuobao();
                        exec = runQuickMutiDuobao;
                }

        }

        /// <summary>
        /// Seconds since the last highlight step.
        /// </summary>
        float stepTimer;
        /// <summary>
        /// Handler run every frame: idle, a spin phase, jiangli or wait. Start sets it before the
        /// first Update.
        /// </summary>
        runMeth exec;
        /// <summary>
        /// Unity calls this each frame; it drives the current draw phase through exec.
        /// </summary>
        void Update()
        {
                exec();
                // The back key is only handled while no draw is animating.
                if (isForbidden)
                {
                        GameFacadeManager.Instance.backEscape();
                }
        }
        /// <summary>
        /// Last slot setItem lit, which resetDuobao clears.
        /// </summary>
        int currPane;

        /// <summary>
        /// Wires the draw buttons and loads the treasure page config, passing each slot i its type,
        /// amount and i through setSp. numArr needs at least as many entries as typeArr, and every
        /// entry must parse as an integer. rankArr's order must match the slots, because backJilv
        /// returns an index into it.
        /// </summary>
        void Start()
        {
                exec = idle;
                UIEventListener.Get(oneBtn.gameObject).onClick = oneDown;
                UIEventListener.Get(mutibtn.gameObject).onClick = muitiDown;

                PageConfig cfg = ConfigManager.GetInstance()._pagesCfgs.GetCfg(PageType.treasure.ToString());
                typeArr = cfg.peizhi.Split(',');
                numArr = cfg.dhpeizhi.Split(',');
                rankArr = cfg.czpeizhi.Split(',');
                int n;
                int nn;
                for (int i = 0; i < typeArr.Length; i++)
                {
                        n = int.Parse(typeArr[i]);
                        nn = int.Parse(numArr[i]);
                        treasureArr[i].setSp(n, nn, i);
                }

        }
}
