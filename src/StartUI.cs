/*
 * Start-of-race countdown coroutine that shows 3, 2, 1 and GO! one second apart. It then marks the
 * current match as racing, records its start time and hides the label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StartUI : MonoBehaviour
{
	public UILabel scoreLab;

	private int count = 3;

	public StartUI()
	{
	}

	private IEnumerator countNum()
	{
		while (this.count > -1)
		{
			if (this.count != 0)
			{
				this.scoreLab.text = string.Empty + this.count;
			}
			else
			{
				this.scoreLab.text = "GO!";
			}
			this.count--;
			yield return new WaitForSeconds(1f);
		}
		MatchManager.Instance.current.isRacing = true;
		MatchManager.Instance.current.matchStartTime = Time.time;
		this.scoreLab.gameObject.SetActive(false);
	}

	private void Start()
	{
		// The coroutine is started by name, so renaming countNum breaks it.
		base.StartCoroutine("countNum");
	}
}
