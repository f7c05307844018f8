/*
 * Start hides every entry of baowuArr; openWupin shows the entries whose name matches the current
 * level's scene and item id and destroys all others; closeWupin hides whatever remains.
 */
using UnityEngine;

public class Baowu : MonoBehaviour {
	
	public GameObject[] baowuArr;
	private bool isBaowu=false;
	// Use this for initialization
	void Start () {
		if(baowuArr!=null)
		{
			for(int i=0;i<baowuArr.Length;i++)
			{
				baowuArr[i].gameObject.SetActive(false);
			}
		}
	}
	
	public void openWupin()

	{
        if (baowuArr != null)
        {
            LevelConfig task = MatchControllderBase.currentMatchController.cfg;
            string targetName = task.sceneID;

            for (int i = 0; i < baowuArr.Length; i++)
            {
                if (baowuArr[i] != null)
                {

                    // Name pattern: "item_" + sceneID + "_1_" + itemId, matched as the whole name.
                    if (baowuArr[i].name == "item_" + targetName + "_1_" + task.itemId)
                    {

                        baowuArr[i].SetActive(true);
                    }
                    else
                    {
                        // Destroyed objects are not removed from the array; once Unity finishes
                        // destroying them they compare equal to null, so the null checks here and
                        // in closeWupin skip those slots on later calls.
                        Destroy(baowuArr[i]);

                    }
                }
            }
            isBaowu = true;
		}
	}
	
	public void closeWupin()
	{
		if(baowuArr!=null)
		{
			for(int i=0;i<baowuArr.Length;i++)
			{
				if(baowuArr[i]!=null)
				{
					baowuArr[i].gameObject.SetActive(false);
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
