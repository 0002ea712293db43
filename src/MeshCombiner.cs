//Simple script demonstrating mesh combination, so large levels can be made 
//using small prefabs (modules) and then the mesh of all the modules combined
//into one mesh. This allows to avoid lots of small draw calls.
//You just attach this script
//to a gameObject with MeshRenderer and MeshFilter and it combines meshes of all its
//children.

using UnityEngine;

[RequireComponent (typeof (MeshRenderer))]
[RequireComponent (typeof (MeshFilter))]
public class MeshCombiner : MonoBehaviour {
	
	void Start () {
		
		// GetComponentsInChildren also returns this object's own MeshFilter, so its current mesh
		// is merged in too.
		MeshFilter[] meshFilters = GetComponentsInChildren<MeshFilter>();
		CombineInstance[] combine = new CombineInstance[meshFilters.Length ];
 
		for( int i = 0; i < meshFilters.Length; i++ ) { 
           combine[i].mesh = meshFilters[i].sharedMesh;
           // localToWorldMatrix bakes each child's world placement into the combined mesh, which
           // therefore lines up only while this object sits at the world origin with no rotation
           // or scale.
           combine[i].transform = meshFilters[i].transform.localToWorldMatrix;
           // Source objects are deactivated so they are not drawn twice; this also deactivates
           // this object, which is why it is switched back on below.
           meshFilters[i].gameObject.active = false;
        }
		
	  
		// A fresh Mesh is assigned so the combined result does not overwrite a shared mesh asset.
		transform.GetComponent< MeshFilter >().mesh = new Mesh ();
		transform.GetComponent< MeshFilter >().mesh.CombineMeshes (combine);
	    transform.gameObject.active = true;
	}
}
