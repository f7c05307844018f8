/*
 * Offers a test drive of one configured car after a lost race. Start loads that car's model into
 * the popup as a rotatable 3D preview. Confirm resumes time, sets the match type from the current
 * level, equips the car as a test car and moves to Matching. Close opens the fail page instead.
 */
using UnityEngine;

public class NewCarDriverUI : PopBase
{
    public UIButton confirmBtn;
    public UIButton closeBtn;
    GameObject go1;
    public UILabel carL;//汽车名字
    /// <summary>
    /// Key used for both the preview lookup and the equipped test car, so the two always refer to
    /// the same config.
    /// </summary>
    int carId = 9;//试驾ID
    void Start()
    {
        UIEventListener.Get(closeBtn.gameObject).onClick = closeDown;
        UIEventListener.Get(confirmBtn.gameObject).onClick = confirmDown;
        UpdateCarInfo();
    }

    private void UpdateCarInfo()
    {
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)carId);
        if (cfg != null)
        {
            // The prefab path is UI_PREFAB_DIR followed by the car's model name. The model is
            // parented under the first UI unit, so it is shown and removed with the popup.
            go1 = (GameObject)Instantiate(Resources.Load(ResourcePathDefine.UI_PREFAB_DIR + cfg.model));
            go1.layer = LayerMask.NameToLayer("UI");
            go1.transform.parent = uiUnits[0].transform;
            go1.transform.localPosition = new Vector3(0, -74, -400);
            go1.transform.localEulerAngles = new Vector3(2.8f, 153, 0);
            // Scale 100 together with the offsets above fits the model into the UI panel's
            // coordinate space.
            go1.transform.localScale = new Vector3(100, 100, 100);
            go1.AddComponent<CarRotate>();
            Transform[] trans = go1.GetComponentsInChildren<Transform>();
            Transform[] trans0 = null;
            // Every child's layer is set to UI so the UI camera renders the whole model, not only
            // its root.
            for (int i = 0; i < trans.Length; i++)
            {
                trans[i].gameObject.layer = LayerMask.NameToLayer("UI");
                trans0 = trans[i].GetComponentsInChildren<Transform>();
                for (int j = 0; j < trans0.Length; j++)
                {
                    trans0[j].gameObject.layer = LayerMask.NameToLayer("UI");
                }
            }
            carL.text = " 获取" + cfg.name + "!";
        }
    }

    public void closeDown(GameObject o)
    {
        Exit();
        UIManager.GetInstance().openUI(PageType.fail);
    }

    public void confirmDown(GameObject o)
    {
        Exit();
        // Time is set back to normal speed before the match loads, in case the lost race left it
        // paused.
        Time.timeScale = 1;
        CarConfig cfg = ConfigManager.GetInstance()._carsCfgs.GetCfg((uint)carId);
        LevelConfig lcfg = ConfigManager.GetInstance()._levelsCfgs.GetCfg(ConfigManager.GetInstance().currLevel);
        MatchManager.matchType = (MatchType)lcfg.matchtype;
        if (cfg != null)
        {
            EquipPart equip = new EquipPart();
            // Sets testCarID and not CarID on a fresh EquipPart, so the player's own car choice is
            // not carried into this match.
            equip.testCarID = cfg.ID;
            Player.GetInstance().UserMod.equipParts = equip;
            GameFacadeManager.Instance.nextPage(GameState.Matching);
        }
    }
}
