/*
 * Searches and walks Transform hierarchies. The two single-result finders test all direct children
 * before descending into any of them, so a shallower match under the same parent wins.
 */
using UnityEngine;
using System.Collections.Generic;

public class UnityUtils {

	//寻找transform下的指定名字的子解点
	public static Transform FindTargetChildInHierarchy(Transform t, string name)
	{
		foreach(Transform tr in t)
		{
			if(tr.gameObject.name == name)
			{
				return tr;
			}
		}
		foreach(Transform tr in t)
		{
			Transform r = FindTargetChildInHierarchy(tr,name);
			if(r != null )return r;
		}
		
		return null;
	}
	public static Transform FindSimilarChildInHierarchy(Transform t, string name)
	{
		foreach(Transform tr in t)
		{
			if(tr.gameObject.name.Contains(name))
			{
				return tr;
			}
		}
		foreach(Transform tr in t)
		{
			Transform r = FindSimilarChildInHierarchy(tr,name);
			if(r != null )return r;
		}
		
		return null;
	}
	/// <summary>
	/// Callers use parent true, the default; that creates the list and leaves t out. Recursive
	/// calls pass false with the shared list, so they test their own node and return null. Each
	/// grandchild is entered through the inner loop, so every descendant is tested exactly once.
	/// </summary>
	public static List<Transform> FindSimilarChildsInHierarchy(Transform t, string name, bool parent=true, List<Transform> list=null)
	{
		if(parent)
		{
			list = new List<Transform>(); 
		}
		else
		{
			if(t.gameObject.name.Contains(name))list.Add(t);
		}
		foreach(Transform tr in t)
		{
			if(tr.gameObject.name.Contains(name))
			{
				list.Add(tr);
			}
			foreach(Transform t2  in tr)
			{
				FindSimilarChildsInHierarchy(t2,name,false,list);
			}
		}
		if(parent)return list;
		return null;
	}

	// 遍历所有子节点，设置层级
    public static void SetLayerRecursively(GameObject go, int layer)
    {
        if (go != null)
        {
            go.layer = layer;

            foreach (Transform child in go.transform)
            {
                SetLayerRecursively(child.gameObject, layer);
            }
        }
    }
}
