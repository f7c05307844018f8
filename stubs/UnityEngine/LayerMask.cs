// Stands in for UnityEngine.LayerMask: layer names of the project's tag manager, as fixed numbers.
using System.Collections.Generic;

namespace UnityEngine
{
	public struct LayerMask
	{
		// Unity's built-in layers and the project's own (Car, PlayerCollider, Road, Wall).
		static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int>
		{
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "UI", 5 },
			{ "Car", 8 },
			{ "PlayerCollider", 9 },
			{ "Road", 10 },
			{ "Wall", 11 },
		};

		int m_Mask;

		public static implicit operator int(LayerMask mask)
		{
			return mask.m_Mask;
		}

		public static implicit operator LayerMask(int intVal)
		{
			LayerMask mask = new LayerMask();
			mask.m_Mask = intVal;
			return mask;
		}

		// -1 for a name no layer has, as in Unity.
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (layerName != null && s_Layers.TryGetValue(layerName, out layer))
				return layer;
			return -1;
		}
	}
}
