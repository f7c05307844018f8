// Stands in for UnityEngine.Mesh, MeshFilter and CombineInstance: no geometry is kept (there is no art here).
namespace UnityEngine
{
	public struct CombineInstance
	{
		public Mesh mesh;
		public Matrix4x4 transform;
	}

	public class Mesh : Object
	{
		public Mesh()
		{
		}

		// Without geometry there is nothing to merge.
		public void CombineMeshes(CombineInstance[] combine)
		{
		}
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh;

		public Mesh mesh
		{
			get { return sharedMesh; }
			set { sharedMesh = value; }
		}
	}
}
