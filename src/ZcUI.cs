/*
 * Calls Refresh(null) in Start; czBtn and dhBtn get no handlers here.
 */
using UnityEngine;
public class ZcUI : UIBase
{
	public UIButton czBtn;
	public UIButton dhBtn;
	private void Start()
	{
		this.Refresh(null);
	}
	private void Update()
	{
	}
}
