using UnityEngine;

/// <summary>
/// Test-drive (试驾) purchase page that ShijieEndUI holds as endShijia and shows when its close
/// button is pressed; Refresh opens it as a popup.
/// </summary>
public class BuyShijiaUI : PopBase
{
	public override void Refresh(object refreshData)
	{
		base.Refresh(refreshData);
	}
}
