/*
 * Attaches light, nitro and grass effect prefabs to a car model. Each method loads one prefab from
 * the AIS resource folder, finds every descendant of the target whose name contains a marker
 * string, and instantiates one copy under each match with identity rotation and unit scale; tail,
 * nitro and grass copies sit 0.01 units behind their anchor along its local z. The light methods
 * do nothing when their prefab fails to load and can add a CarLightController per anchor. The
 * nitro and grass methods return their copies inactive, so the caller switches them on.
 */
using UnityEngine;
using System.Collections.Generic;

public class KKUtils {

	/// <summary>
	/// AddCrl puts the CarLightController on the anchor, not on the effect; because the effect is
	/// already the anchor's child, the controller's Start collects the effect's particle renderers
	/// and fades them by camera angle.
	/// </summary>
	public static void AddHeadChedengsEffect(Transform target,bool AddCrl= false)
	{
		Object obj = Resources.Load(ResourcePathDefine.AIS+"Effect_chedeng");
		if(obj!=null)
		{
			// Only descendants of target are matched, never target itself, because the search runs
			// with parent set to true.
			List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"Carlight_chedeng",true);
			for(int i = 0; i < hierarchys.Count; i++)
			{
		
					GameObject go = (GameObject)Object.Instantiate(obj);
					go.transform.parent = hierarchys[i];
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
					go.transform.localScale = Vector3.one;
                    if (AddCrl)
                    {
                        hierarchys[i].gameObject.AddComponent<CarLightController>();
                    }
			}	
		}
	}

	/// <summary>
	/// Handles two anchor sets in one call: cheguang effects on Carlight_cheguang anchors and
	/// houdeng effects on Carlight_houdeng anchors. Each prefab is checked for a failed load
	/// separately, so one set can be attached without the other.
	/// </summary>
	public static void AddHeadLightsEffect(Transform target, bool AddCrl=false)
	{
		
		Object obj = Resources.Load(ResourcePathDefine.AIS+"Effect_cheguang");
		if(obj!=null)
		{
			List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"Carlight_cheguang",true);
			for(int i = 0; i < hierarchys.Count; i++)
			{
		
					GameObject go = (GameObject)Object.Instantiate(obj);
					go.transform.parent = hierarchys[i];
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
					go.transform.localScale = Vector3.one;
                    if (AddCrl)
                    {
                        hierarchys[i].gameObject.AddComponent<CarLightController>();
                    }
			}	
		}
		Object obj2 = Resources.Load(ResourcePathDefine.AIS+"Effect_houdeng");
		if(obj2!=null)
		{
			List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"Carlight_houdeng",true);
			for(int i = 0; i < hierarchys.Count; i++)
			{
		
					GameObject go = (GameObject)Object.Instantiate(obj2);
					go.transform.parent = hierarchys[i];
					go.transform.localPosition = Vector3.zero;
					go.transform.localRotation = Quaternion.identity;
					go.transform.localScale = Vector3.one;
                    if (AddCrl)
                    {
                        hierarchys[i].gameObject.AddComponent<CarLightController>();
                    }
			}	
		}
		
	}

	//增加尾灯
	public static void AddTailLightsEffect(Transform target, bool AddCrl=false)
	{
		Object obj = Resources.Load(ResourcePathDefine.AIS+"TailLight_001");
		if(obj!=null)
		{
			List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"carlight_B",true);
			for(int i = 0; i < hierarchys.Count; i++)
			{
		
					GameObject go = (GameObject)Object.Instantiate(obj);
					go.transform.parent = hierarchys[i];
					go.transform.localPosition = -Vector3.forward*0.01f;
					go.transform.localRotation = Quaternion.identity;
					go.transform.localScale = Vector3.one;
                    if (AddCrl)
                    {
                        hierarchys[i].gameObject.AddComponent<CarLightController>();
                    }
			}	
		}
		
	}

	/// <summary>
	/// The returned array is in the order the search found the carN2o_ anchors and is empty when
	/// none match.
	/// </summary>
	public static GameObject[] AddN2OObjs(Transform target)
	{
		Object obj = Resources.Load(ResourcePathDefine.AIS+"SK_TailInjection_001");
		List<GameObject> res = new List<GameObject>();
		List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"carN2o_",true);
		for(int i = 0; i < hierarchys.Count; i++)
		{
			GameObject go = (GameObject)Object.Instantiate(obj);
			go.transform.parent = hierarchys[i];
			go.transform.localPosition = -Vector3.forward*0.01f;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.SetActive(false);
			res.Add(go);
		}	
		return res.ToArray();
	}

	//增加草地特效
	public static GameObject[] AddGrassObjs(Transform target)
	{
		Object obj = Resources.Load(ResourcePathDefine.AIS+"Grassland_001");
		List<GameObject> res = new List<GameObject>();
		List<Transform> hierarchys = UnityUtils.FindSimilarChildsInHierarchy(target,"carcao_",true);
		for(int i = 0; i < hierarchys.Count; i++)
		{
			GameObject go = (GameObject)Object.Instantiate(obj);
			go.transform.parent = hierarchys[i];
			go.transform.localPosition = -Vector3.forward*0.01f;
			go.transform.localRotation = Quaternion.identity;
			go.transform.localScale = Vector3.one;
			go.SetActive(false);
			res.Add(go);
		}	
		return res.ToArray();
	}
}
