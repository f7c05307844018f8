// Stands in for UnityEngine.KeyCode: key codes (Unity's numbering).
namespace UnityEngine
{
	public enum KeyCode
	{
		Escape = 27,
		J = 106,
		K = 107,
		O = 111,
		Mouse0 = 323
	}
}
