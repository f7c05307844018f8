/*
 * Holds two label references and a public flag isF; Start and Update are empty.
 */
using UnityEngine;
public class FinishChengjiuItem : MonoBehaviour
{
	public UILabel finishL;
	public UILabel chengjiuName;
	public bool isF;
	private void Start()
	{
	}
	private void Update()
	{
	}
}
