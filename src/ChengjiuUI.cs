/*
 * Instantiates one item per achievement config, putting dayType configs under dayObj and
 * historyType configs under historyObj, and keeps the items in step with ConfigManager's two
 * finished dictionaries. Each update pass copies finish and claim flags onto an item's config,
 * fills its labels, calls its state method, places it by padding and writes a sort key into
 * lingQu; listSort then orders the list by that key. Cindex picks which group and tab sprites are
 * shown and which count goes into finishLab. Update sorts and refreshes both lists every frame,
 * and Start, Refresh, the tab handlers and Exit each run passes of their own.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class ChengjiuUI : UIBase {

	public UIButton dayTab;
	public UIButton historyTab;
	public GameObject dayb1;
	public GameObject dayb2;
	public GameObject historyb1;
	public GameObject historyb2;
	public UILabel finishLab;
	public GameObject dayObj;
	public GameObject historyObj;
	private TopUI topUI;
	public GameObject p;
	/// <summary>
	/// Kept ordered by listSort; list position is also screen slot, since each update pass places
	/// the item at index i at y = padding * i.
	/// </summary>
	public List<ChengjiuItem> dayItemList = new List<ChengjiuItem>();
	public List<ChengjiuItem> historyItemList = new List<ChengjiuItem>();
	/// <summary>
	/// Vertical step between items: with -180, the item at index 3 sits at y = -540.
	/// </summary>
	public int padding = -180;
	public GameObject redDaySp;
	public GameObject redHistorySp;

	//对所有预制化的成就物品进行排序，规定可领取的最前面，没完成的其次，已领取的放到最后

	private int cindex;
	/// <summary>
	/// 1 shows the day group and 2 the history group. It starts at 0, so the first assignment of 1
	/// takes effect; assigning the current value returns at once and skips the visibility and label
	/// work, and any value other than 1 or 2 is stored without changing anything shown.
	/// </summary>
	public int Cindex
	{
		get{ return cindex;}
		set{
			if ( cindex == value )
			{
				return;
			}
			cindex = value;
			// The shown tab gets b2 on and b1 off, and the hidden tab gets the opposite.
			if ( cindex == 1 )
			{
				historyObj.SetActive( false );
				historyb1.gameObject.SetActive( true );
				historyb2.gameObject.SetActive( false );
				dayObj.SetActive( true );
				dayb1.gameObject.SetActive( false );
				dayb2.gameObject.SetActive( true );
				updateFinishLab(1);
			}else if ( cindex == 2 )
			{
				historyObj.SetActive( true );
				historyb1.gameObject.SetActive( false );
				historyb2.gameObject.SetActive( true );
				dayObj.SetActive( false );
				dayb1.gameObject.SetActive( true );
				dayb2.gameObject.SetActive( false );
				updateFinishLab(2);
			}
		}
	}
	public UIScrollView scrollViewDayPan;

	public UIScrollView scrollViewHisPan;


	/// <summary>
	/// Items are sorted by the keys written at creation before the first update pass, so that pass
	/// already places them in sorted slots.
	/// </summary>
	void Start()
	{
		UIEventListener.Get( dayTab.gameObject ).onClick = this.dayTabDown;
		UIEventListener.Get( historyTab.gameObject ).onClick = this.historyTabDown;
		initDayItems();
		initHistoryItems();
		// dayCount counts each config of dayType and historyCount every other config; with 10 day
		// and 6 other configs, finishLab reads n/10 or n/6.
		int sum = ConfigManager.GetInstance()._cjsCfgs.cjs.Count;
		for ( int i = 0; i < sum ; i++ )
		{
			if ( ConfigManager.GetInstance()._cjsCfgs.cjs[ i ].chengjiuType == ( int )( ChengjiuType.dayType ) )
			{
				dayCount ++;
			}else{
				historyCount ++;
			}
		}
		listSort( dayItemList ); 
		listSort( historyItemList );
		updateDayItems();
		updateHistoryItems();
		// Cindex is still 0 here, so group visibility is first set by the Cindex assignment in
		// Refresh.
		updateFinishLab(1);
	}

	public void updateRedSp()
	{
		ConfigManager.GetInstance().isDayRedSp();
		ConfigManager.GetInstance().isHistoryRedSp();
	}

	/// <summary>
	/// TopUI is fetched once and cached. If the panel was last left on the day group, the Cindex
	/// assignment is a no-op and finishLab is not rewritten.
	/// </summary>
	public override void Refresh( System.Object refreshData )
	{
		base.Refresh( refreshData );

		if ( topUI == null )
		{
			topUI = UIManager.GetInstance().getUI( PageType.top ) as TopUI;
		}
		topUI.closeNoAddPane();
		UIManager.GetInstance().maskUI.gameObject.SetActive( true );
		isOpen = true;
		updateDayItems();
		updateHistoryItems();
		Cindex = 1;
		updateRedSp();
	}

	private int dayCount;
	private int historyCount;
	/// <summary>
	/// The numerator is the size of the finished dictionary, which holds claimed and unclaimed
	/// entries alike.
	/// </summary>
	private void updateFinishLab( int n)
	{
		if ( n == 1 )
		{
			finishLab.text = ConfigManager.finishDayChengjiuDicts.Count + "/" + dayCount ;
		}else{
			finishLab.text = ConfigManager.finishHistoryChengjiuDicts.Count + "/" + historyCount ;
		}
	}

	//生成item
	private void initDayItems()
	{
		int total = ConfigManager.GetInstance()._cjsCfgs.GetCount();
		GameObject go = null;
		ChengjiuItem cjItem = null;
		for ( int i = 0; i < total ; i++ )
		{
			if ( ConfigManager.GetInstance()._cjsCfgs.cjs[ i ].chengjiuType == ( int )ChengjiuType.dayType )
			{
				// Every item is a new instance of the same prefab, named with its config index.
				go = Instantiate( Resources.Load( ResourcePathDefine.cjItemPrefabPath + "chengjiubeijing" ) ) as GameObject;
				go.name = "chengjiubeijing" + i;
				go.transform.parent = dayObj.transform;
				// This start position is replaced by the first update pass, which sets (0, padding
				// * index, 0).
				go.transform.localPosition = new Vector3( -265f, 98f, 0 );
				go.transform.localScale = Vector3.one;
				cjItem = go.GetComponent<ChengjiuItem>();
				dayItemList.Add( cjItem );

				// The item holds the config object itself, so the flags that update passes write
				// through itemC.cj land on that config.
				cjItem.cj = ConfigManager.GetInstance()._cjsCfgs.cjs[i];
				setSortFiled( cjItem, ChengjiuType.dayType,i );

			}
		}
	}

	private void initHistoryItems()
	{
		int total = ConfigManager.GetInstance()._cjsCfgs.GetCount();
		GameObject go = null;
		ChengjiuItem cjItem = null;
		for ( int i = 0; i < total ; i++ )
		{
			if ( ConfigManager.GetInstance()._cjsCfgs.cjs[ i ].chengjiuType == ( int )ChengjiuType.historyType )
			{
				go = Instantiate( Resources.Load( ResourcePathDefine.cjItemPrefabPath + "chengjiubeijing" ) ) as GameObject;
				go.name = "chengjiubeijing" + i;
				go.transform.parent = historyObj.transform;
				go.transform.localScale = Vector3.one;
				go.transform.localPosition = Vector3.zero;
				cjItem = go.GetComponent<ChengjiuItem>();
				historyItemList.Add( cjItem );

				cjItem.cj = ConfigManager.GetInstance()._cjsCfgs.cjs[i];
				setSortFiled( cjItem, ChengjiuType.historyType, i );
				
			}
		}
	}

	/// <summary>
	/// Writes the key listSort reads: "0_" when the ID is in the dictionary but not claimed, "1_"
	/// when it is absent, "2_" when claimed, so claimable items come first and claimed ones last.
	/// Example: index 7, present with isLinqu true, gives "2_7".
	/// </summary>
	private void setSortFiled( ChengjiuItem itemC,ChengjiuType type,int index )
	{
		Dictionary< int ,Chengjiu > dict = null ;
		if( type == ChengjiuType.dayType ){
			dict = ConfigManager.finishDayChengjiuDicts;
		}else{
			dict = ConfigManager.finishHistoryChengjiuDicts;
		}
		if ( dict.ContainsKey( itemC.cj.ID ) )
		{
			if ( dict[ itemC.cj.ID ].isLinqu )
			{
				itemC.lingQu = "2_" + index;
			}else{
				itemC.lingQu = "0_" + index;
			}
		}else{
			itemC.lingQu = "1_" + index;
		}
	}

	/// <summary>
	/// Returns true when at least one item is finished but not claimed; dayTabDown then scrolls
	/// back to the top.
	/// </summary>
	private bool updateDayItems()
	{
		

		bool isNeedLocation = false;
		ChengjiuItem itemC = null;
		CjConfig cjCfg = null;
		Chengjiu cj = null;
		Vector3 pos = Vector3.zero;
		for( int i =0 ; i < dayItemList.Count ; i++)
		{
			itemC = dayItemList[ i ];
			pos.y = padding * i;
			itemC.transform.localPosition = pos;
			cjCfg = itemC.cj;
			cj = null;
			// Flags are copied only when the ID is present; otherwise the config keeps the flags
			// it already had.
			if ( ConfigManager.finishDayChengjiuDicts.ContainsKey( cjCfg.ID ) )
			{
				cj = ConfigManager.finishDayChengjiuDicts[cjCfg.ID];
					cjCfg.isFinish = cj.isFinish;
					cjCfg.isLinqu = cj.isLinqu;
			}
			itemC.coinL.text = cjCfg.jiangliNum1.ToString();
			if( cjCfg.isFinish )
			{
				itemC.cj = cjCfg;
				// With no endcontent the text is content alone; otherwise content, conditionNum
				// and endcontent are joined, so "A", 5 and "B" give "A5B".
				if( cjCfg.endcontent == null || cjCfg.endcontent == string.Empty )
				{
					itemC.conditionL.text = cjCfg.content;
				}else{
					itemC.conditionL.text =  cjCfg.content + cjCfg.conditionNum + cjCfg.endcontent ;
				}
				
				if (cjCfg.isLinqu)
				{
					itemC.linquCj();
				}else{
					isNeedLocation = true;
					itemC.openCj();
				}
			}else{
				itemC.nofinishCj();
				if( cjCfg.endcontent == null || cjCfg.endcontent == string.Empty )
				{
					itemC.conditionL.text = cjCfg.content;
				}else{
					itemC.conditionL.text = cjCfg.content + cjCfg.conditionNum + cjCfg.endcontent ;
				}
			}
			// The key uses the current list index, so within a status group listSort keeps items
			// in their present order even though List.Sort is not stable.
			setSortFiled( itemC, ChengjiuType.dayType,i );
		}
		return isNeedLocation;
	}

	/// <summary>
	/// Same as updateDayItems over the history list, except that a finished, unclaimed item also
	/// gets its linquBtn shown.
	/// </summary>
	private bool updateHistoryItems()
	{
		
		bool isNeedLocation = false;
		ChengjiuItem itemC = null;
		CjConfig cjCfg = null;
		Chengjiu cj = null;
		Vector3 pos = Vector3.zero;
		for( int i =0 ; i < historyItemList.Count ; i++)
		{
			itemC = historyItemList[ i ];
			pos.y = padding * i;
			itemC.transform.localPosition = pos;
			
			cjCfg = itemC.cj;
			cj = null;
			if ( ConfigManager.finishHistoryChengjiuDicts.ContainsKey( cjCfg.ID ) )
			{
				cj = ConfigManager.finishHistoryChengjiuDicts[cjCfg.ID];
				cjCfg.isFinish = cj.isFinish;
				cjCfg.isLinqu = cj.isLinqu;
			}

			int cjIndex = ConfigManager.GetInstance().achievementValue(cjCfg.chengjiuType,cjCfg.conditionType);
			itemC.coinL.text = cjCfg.jiangliNum1.ToString();
			if( cjCfg.isFinish )
			{
				itemC.cj = cjCfg;
				if( cjCfg.endcontent == null || cjCfg.endcontent == string.Empty )
				{
					itemC.conditionL.text = cjCfg.content;
				}else{
					itemC.conditionL.text =  cjCfg.content + cjCfg.conditionNum + cjCfg.endcontent ;
				}
				if (cjCfg.isLinqu)
				{
					itemC.linquCj();
				}else{
					itemC.openCj();
					isNeedLocation = true;
					itemC.linquBtn.gameObject.SetActive( true );
				}
			}else{
				itemC.nofinishCj();
				if( cjCfg.endcontent == null || cjCfg.endcontent == string.Empty )
				{
					itemC.conditionL.text = cjCfg.content;
				}else{
					itemC.conditionL.text =  cjCfg.content + cjCfg.conditionNum + cjCfg.endcontent ;
				}
			}
			setSortFiled( itemC, ChengjiuType.historyType, i );
		}
		return isNeedLocation;
	}


	/// <summary>
	/// The update pass places items in the order before this sort; the next Update places them
	/// again in sorted order.
	/// </summary>
	private void dayTabDown( GameObject go )
	{
		bool isLocate = updateDayItems();
		if ( isLocate )
		{
			scrollViewDayPan.SetDragAmount( 0 ,0, false );
		}
		listSort( dayItemList );
		Cindex = 1;
	}

	private void historyTabDown( GameObject go )
	{
		bool isLocate = updateHistoryItems() ;
		if ( isLocate )
		{
			scrollViewHisPan.SetDragAmount( 0 ,0, false );
		}
		listSort( historyItemList );
		Cindex = 2;
	}

	/// <summary>
	/// Resets both scroll views to the top, refreshes and sorts both lists, hides the mask and
	/// reopens TopUI's pane, fetching TopUI if Refresh never cached it.
	/// </summary>
	public override void Exit()
	{
		base.Exit();

		scrollViewDayPan.SetDragAmount( 0 ,0, false );
		scrollViewHisPan.SetDragAmount( 0 ,0, false );
		updateDayItems();
		updateHistoryItems();
		listSort( dayItemList ); 
		listSort( historyItemList );

		UIManager.GetInstance().maskUI.gameObject.SetActive( false );
		if ( topUI == null )
		{
			topUI = UIManager.GetInstance().getUI( PageType.top ) as TopUI;
		}
		topUI.openNoAddPane();
	}

	/// <summary>
	/// Sort runs before the update pass, so each frame's positions follow the keys written in the
	/// previous pass.
	/// </summary>
	void Update()
	{
		listSort( dayItemList ); 
		listSort( historyItemList );
		updateDayItems();
		updateHistoryItems();
		ConfigManager.GetInstance().isRedSp();
	}

	/// <summary>
	/// Orders by the key's first character, then by length, then as strings, which gives numeric
	/// order for the suffix: "0_9" comes before "0_10" because it is shorter, where a plain string
	/// compare would put "0_10" first. A null list is left as it is.
	/// </summary>
	public static void listSort( List< ChengjiuItem > list )
	{
		if ( list != null )
		{
			list.Sort( delegate ( ChengjiuItem A, ChengjiuItem B) {
				int result = string.Compare( A.lingQu.Substring( 0,1), B.lingQu.Substring( 0,1) );
				if ( result == 0 )
				{
					result = A.lingQu.Length - B.lingQu.Length;
					if ( result ==0 )
					{
						result = string.Compare( A.lingQu ,B.lingQu );
					}
				}
				return result;
			}); 
		}
	}
}
