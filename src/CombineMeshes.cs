using UnityEngine;

public class CombineMeshes : MonoBehaviour {

	// Use this for initialization
	void Start () {
        MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();//得到子物体上的所有meshFilter
        CombineInstance[] combine = new CombineInstance[meshFilters.Length];//这些meshFilter将来都要参与网格合并

        //这就得到了meshFilter.mesh,以及mesh所在物体的世界矩阵
        for (int i = 0; i < meshFilters.Length; i++)
        {
            combine[i].mesh = meshFilters[i].sharedMesh;
            // Vertices are baked into this object's space, which its own transform then places in
            // the world.
            combine[i].transform = transform.worldToLocalMatrix * meshFilters[i].transform.localToWorldMatrix;  //世界矩阵转到本物体空间
            //因为要做网格合并，所以没必要他还在显示着，关掉它
            meshFilters[i].gameObject.SetActive(false);
        }
        transform.GetComponent<MeshFilter>().mesh = new Mesh();
        transform.GetComponent<MeshFilter>().mesh.CombineMeshes(combine);
        // This object's own MeshFilter is in the list above and was deactivated by the loop, so
        // this line turns it back on.
        transform.gameObject.SetActive(true);
	}
}
