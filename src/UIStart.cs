using UnityEngine;

public class UIStart : MonoBehaviour
{
	#region 数据
	public GameObject startBtn;
	#endregion

	#region 方法
	// Use this for initialization
	void Start()
	{
	}

	// Update is called once per frame
	void Update()
	{
	}
	// 这个是按钮可点击
	void Awake()
	{
		// The click handler is bound in Awake, so it is already in place before any Start runs.
		UIEventListener.Get(startBtn).onClick = ButtonClick;
	}
	#endregion

	#region button
	void ButtonClick(GameObject button)
	{
		Debug.Log("GameObject " + button.name);
	}
	#endregion
}
