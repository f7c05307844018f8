/*
 * Creates UI pages from prefabs on demand and caches one UIBase per PageType in pageDict, so
 * repeated opens reuse the same object. openUI and getUI both look up the page's resource name in
 * ConfigManager's page configs, instantiate it under headPanel and register it. They differ in
 * that openUI refreshes the page on every call, while getUI refreshes only when it creates it.
 * closeUI calls Exit but keeps the entry, destroyUI drops every page except load, and Update fades
 * a full-screen mask in after startMask.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIManager : MonoBehaviour
{
	public UIPanel maskPanel;
	public Dictionary<PageType, UIBase> pageDict = new Dictionary<PageType, UIBase>();
	public GameObject[] baseWindows;
	public GameObject headPanel;
	private bool isOutMask = false;
	public UISprite maskUI;

	//普通uipage配置
	private PagesConfig pageConfig;

	private static UIManager instance = null;

	public UIManager()
	{

	}

	public static UIManager GetInstance()
	{
		// Returns null until Awake has run.
		if (instance != null) return instance;
		else return null;
	}

	private GameObject newUIPrefab(string res)
	{
		Debug.Log("---- " + res);
		GameObject obj = Instantiate(Resources.Load(ResourcePathDefine.UIPagePath + res)) as GameObject;
		// The prefab's root is parented to headPanel, then reset to unit scale at the world
		// origin.
		obj.transform.root.parent = headPanel.transform;
		obj.transform.localScale = Vector3.one;
		obj.transform.position = Vector3.zero;
		if (obj.GetComponent<KKUIGenerateUnit>())
		{
			obj.GetComponent<KKUIGenerateUnit>().SetPos();
		}
		return obj;
	}

	public void setMaskDepth(int deep)
	{
		maskPanel.depth = deep;
	}

	//打开ui界面
	public UIBase getUI(PageType pagetype)
	{
		GameObject go = null;

		if (!pageDict.ContainsKey(pagetype))
		{
			PagesConfig page_cfg = ConfigManager.GetInstance()._pagesCfgs;
			PageConfig item = page_cfg.GetCfg(pagetype.ToString());

			go = newUIPrefab(item.res);
			pageDict[pagetype] = go.GetComponent<UIBase>();
			pageDict[pagetype].Refresh(null);
			return pageDict[pagetype];
		}
		else
		{
			return pageDict[pagetype];
		}
	}

	public UIBase openUI(PageType pagetype)
	{
		PagesConfig page_cfg = ConfigManager.GetInstance()._pagesCfgs;
		PageConfig item = page_cfg.GetCfg(pagetype.ToString());

		GameObject go = null;
		if (!pageDict.ContainsKey(pagetype))
		{
			go = newUIPrefab(item.res);
			pageDict[pagetype] = go.GetComponent<UIBase>();
		}
		pageDict[pagetype].Refresh(null);
		return pageDict[pagetype];
	}

	/// <summary>
	/// 隐藏哪个窗口
	/// </summary>
	/// <param name="pagetype"></param>
	public void closeUI(PageType pagetype)
	{
		if (pageDict.ContainsKey(pagetype))
		{
			pageDict[pagetype].Exit();
		}
	}

	public bool isExistPage(PageType pagetype)
	{
		if (GetInstance().pageDict.ContainsKey(pagetype))
		{
			return true;
		}
		return false;
	}

	public void startMask()
	{
		isOutMask = true;
		maskUI.alpha = 0;
		maskUI.gameObject.SetActive(true);
	}

	private void easeoutMask()
	{
		if (!isOutMask)
		{
			return;
		}
		// Alpha rises by two per second of game time, so the mask goes from 0 to opaque in about
		// half a second, and then the fade stops.
		maskUI.alpha += Time.deltaTime * 2f;
		if (maskUI.alpha > 1)
		{
			maskUI.alpha = 1f;
			isOutMask = false;
		}
	}

	//关闭ui界面
	public void destroyUI()
	{
		// A new scene starts without the old scene's pages, but for the load page that Loading
		// keeps across the change.
		foreach (PageType p in new List<PageType>(pageDict.Keys))
		{
			// The loop walks a copy of the keys, because removing from pageDict while enumerating
			// its own Keys would throw.
			if (p != PageType.load)
			{
				Destroy(pageDict[p].gameObject);
				pageDict.Remove(p);
			}
		}
	}

	private void Awake()
	{
		UIManager.instance = this;
	}

	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
		easeoutMask();
	}
}
