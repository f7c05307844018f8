/*
 * Holder for a tip label; Start and Update do nothing.
 */
using UnityEngine;

public class TipItem : MonoBehaviour
{
	public UILabel tipL;

	public TipItem()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
	}
}
