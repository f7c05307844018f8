// Stands in for UnityEngine.AndroidJavaObject and AndroidJavaClass: the game's Java activity
// (com.unity3d.player.UnityPlayer.currentActivity) and what it answers.
// - Billing, StartActivity1(returnObj, returnMethod, orderNo, para): answers through
//   GameObject.Find(returnObj).SendMessage(returnMethod, "0|" + para) (unpaid) or "1|" + para (paid).
// - Billing, StartActivity0(pageObj, orderNo): answers through GameObject.Find(pageObj).SendMessage("orderNotify", "0|")
//   (unpaid) or "1|" (paid).
// - musicEnable: 0 (music is on). Any other call does nothing.
// BillingPaid (stand-in only; false unless a test sets it) switches billing to the paid answer.
// LastOrder (stand-in only) is the order number of the last billing call, as the payment screen would show it.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static bool BillingPaid;
		public static string LastOrder;

		const string UnityPlayerClass = "com.unity3d.player.UnityPlayer";

		readonly string m_ClassName;
		readonly bool m_IsActivity;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_ClassName = className;
		}

		AndroidJavaObject(string className, bool isActivity)
		{
			m_ClassName = className;
			m_IsActivity = isActivity;
		}

		public FieldType GetStatic<FieldType>(string fieldName)
		{
			if (m_ClassName == UnityPlayerClass && fieldName == "currentActivity" && typeof(FieldType) == typeof(AndroidJavaObject))
				return (FieldType)(object)new AndroidJavaObject("com.unity3d.player.UnityPlayerActivity", true);
			return default(FieldType);
		}

		public void Call(string methodName, params object[] args)
		{
			if (!m_IsActivity)
				return;
			if (methodName == "StartActivity1")
			{
				LastOrder = (string)args[2];
				Answer((string)args[0], (string)args[1], (BillingPaid ? "1|" : "0|") + args[3]);
			}
			else if (methodName == "StartActivity0")
			{
				LastOrder = (string)args[1];
				Answer((string)args[0], "orderNotify", BillingPaid ? "1|" : "0|");
			}
		}

		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			if (m_IsActivity && methodName == "musicEnable" && typeof(ReturnType) == typeof(int))
				return (ReturnType)(object)0;
			return default(ReturnType);
		}

		// UnitySendMessage: the named object's method gets the answer; a missing object gets nothing.
		static void Answer(string objectName, string methodName, string result)
		{
			GameObject receiver = GameObject.Find(objectName);
			if (receiver != null)
				receiver.SendMessage(methodName, result);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
