/*
 * Header bar that copies coins, diamonds and stamina from ConfigManager into its labels and
 * stamina bar each frame. The arrow button opens the role page and the youhui button opens the
 * youhui page.
 */
using UnityEngine;

public class TopInfo : MonoBehaviour
{
	public UIButton arrowBtn;

	public UIButton youhuiBtn;

	public UILabel jinbiL;

	public UILabel diamondL;

	public UILabel tiliL;

	public UIProgressBar tilibar;

	public TopInfo()
	{
	}

	private void arrowDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.role);
	}

	private void Start()
	{
		UIEventListener.Get(this.arrowBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.arrowDown);
		UIEventListener.Get(this.youhuiBtn.gameObject).onClick = new UIEventListener.VoidDelegate(this.youhuiDown);
	}

	public void setInfo(int jinbi, int diamond, int tili)
	{
		this.jinbiL.text = jinbi.ToString();
		this.diamondL.text = diamond.ToString();
		// Stamina is shown out of a fixed 10: tili 4 gives 4/10 and bar value 0.4.
		this.tiliL.text = tili + "/" + 10;
		this.tilibar.value = tili / 10f;
	}

	private void youhuiDown(GameObject go)
	{
		UIManager.GetInstance().openUI(PageType.youhui);
	}

	private void Update()
	{
		ConfigManager config = ConfigManager.GetInstance();
		this.setInfo(config.belongs, config.diamond, config.tili);
	}
}
