/*
 * Holds two public label references, jinbiL and expL, with no logic.
 */
using UnityEngine;
public class LevelInfoItem : MonoBehaviour
{
	public UILabel jinbiL;
	public UILabel expL;
}
