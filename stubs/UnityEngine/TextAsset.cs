// Stands in for Unity's engine: UnityEngine.TextAsset, a text file from Resources (.json/.txt).
namespace UnityEngine
{
	public class TextAsset : Object
	{
		internal string content;

		public string text { get { return content; } }
	}
}
