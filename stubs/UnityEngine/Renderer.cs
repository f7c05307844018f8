// Stands in for UnityEngine.Renderer, MeshRenderer and ParticleSystemRenderer: hold their materials; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		public bool enabled = true;

		Material[] m_Materials = new Material[0];
		bool[] m_Instanced = new bool[0];

		public Material sharedMaterial
		{
			get { return m_Materials.Length > 0 ? m_Materials[0] : null; }
			set
			{
				if (m_Materials.Length == 0)
				{
					m_Materials = new Material[1];
					m_Instanced = new bool[1];
				}
				m_Materials[0] = value;
				m_Instanced[0] = false;
			}
		}

		// As in Unity: the first use gives this renderer its own copy of the shared material.
		public Material material
		{
			get
			{
				if (m_Materials.Length == 0)
					sharedMaterial = new Material((Shader)null);
				return Instance(0);
			}
			set { sharedMaterial = value; }
		}

		public Material[] materials
		{
			get
			{
				Material[] result = new Material[m_Materials.Length];
				for (int i = 0; i < result.Length; i++)
					result[i] = Instance(i);
				return result;
			}
			set
			{
				m_Materials = (Material[])value.Clone();
				m_Instanced = new bool[m_Materials.Length];
				System.Array.Fill(m_Instanced, true);
			}
		}

		Material Instance(int i)
		{
			if (!m_Instanced[i] && m_Materials[i] != null)
			{
				m_Materials[i] = new Material(m_Materials[i]);
				m_Instanced[i] = true;
			}
			return m_Materials[i];
		}
	}

	public class MeshRenderer : Renderer
	{
	}

	public class ParticleSystemRenderer : Renderer
	{
	}
}
