/*
 * When a Player-tagged root enters this trigger, the owning AIDriver is faster than 20 and the
 * match is a lap or JINJI match, calls fashenjing on that root.
 */
using UnityEngine;

public class RangeTriger : MonoBehaviour {

	private Car c;

	private AIDriver me;
	private bool isc=false;
	void OnTriggerEnter(Collider other) {

		if(me==null){
			me = transform.root.GetComponent<AIDriver>();
		}

		if(other.transform.root.tag=="Player" && MatchControllderBase.currentMatchController!=null&&me.currentSpeed>20 &&(MatchControllderBase.currentMatchController!=null))
		{
			if(MatchManager.matchType==MatchType.LAP_MATCH||MatchManager.matchType==MatchType.JINJI_MATCH)
			me.fashenjing(other.transform.root);
		}
	}
}
