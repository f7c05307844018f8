/*
 * Plain data holder for an event's name, pose, tag, hit points and team tag.
 */
using UnityEngine;

public class AIEventArgs
{
	public string eventName;
	public Vector3 position;
	public Quaternion rotation;
	public string tag;
	public int hp ;
	public string myTeamTag;

}
