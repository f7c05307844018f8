// Stands in for UnityEngine.SystemInfo: the device id is stable for this machine (environment setting
// UNITY_DEVICE_ID, else derived from the machine and user name).
using System;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class SystemInfo
	{
		static string s_DeviceId;

		public static string deviceUniqueIdentifier
		{
			get
			{
				if (s_DeviceId == null)
				{
					string setting = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
					if (!string.IsNullOrEmpty(setting))
					{
						s_DeviceId = setting;
					}
					else
					{
						byte[] hash = SHA1.HashData(Encoding.UTF8.GetBytes(Environment.MachineName + "/" + Environment.UserName));
						s_DeviceId = Convert.ToHexString(hash).ToLowerInvariant();
					}
				}
				return s_DeviceId;
			}
		}
	}
}
