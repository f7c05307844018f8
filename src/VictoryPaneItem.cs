/*
 * One star row of a result panel. clear shows the value object for the current
 * MatchManager.matchType. setValue lights the star sprite when this row's index n is at most M and
 * writes L to timeL or pohuaiL.
 */
using UnityEngine;
public class VictoryPaneItem : MonoBehaviour
{
	public UISprite startSP;
	public GameObject rankObj;
	public GameObject timeOBj;
	public GameObject pohuaiObj;
	public UILabel rankL;
	public UILabel timeL;
	public UILabel pohuaiL;
	public int n;
	public void clear()
	{
		if (MatchManager.matchType == MatchType.TIME_MATCH || MatchManager.matchType == MatchType.PAOKU_MATCH)
		{
			this.timeOBj.gameObject.SetActive(true);
		}
		else if (MatchManager.matchType == MatchType.KILL_MATCH)
		{
			this.pohuaiObj.gameObject.SetActive(true);
		}
		else if (MatchManager.matchType == MatchType.LAP_MATCH)
		{
			this.rankObj.gameObject.SetActive(true);
		}
	}
	public void setValue(int L, int M)
	{
		// For example, with M = 2 the rows with n = 1 and 2 light their star and n = 3 does not;
		// nothing here hides a star again, and LAP_MATCH writes neither label.
		if (this.n <= M)
		{
			this.startSP.gameObject.SetActive(true);
		}
		if (MatchManager.matchType == MatchType.TIME_MATCH || MatchManager.matchType == MatchType.PAOKU_MATCH)
		{
			this.timeL.text = L.ToString();
		}
		else if (MatchManager.matchType == MatchType.KILL_MATCH)
		{
			this.pohuaiL.text = L.ToString();
		}
	}
}
