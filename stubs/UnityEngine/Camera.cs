// Stands in for UnityEngine.Camera: holds its settings; nothing is rendered.
namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public int cullingMask = -1;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);

		// The enabled camera whose GameObject is tagged "MainCamera"; null if there is none.
		public static Camera main
		{
			get
			{
				foreach (Object obj in Object.FindObjectsOfType(typeof(Camera)))
				{
					Camera cam = (Camera)obj;
					if (cam.enabled && cam.gameObject.CompareTag("MainCamera"))
						return cam;
				}
				return null;
			}
		}
	}
}
