/*
 * At Start, merges the meshes of its children into this object's own mesh and applies
 * mainMaterial. It then hides the children, destroys them at random times, and removes this
 * component.
 */
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
[RequireComponent(typeof(MeshFilter))]
public class Merger : MonoBehaviour {

    public Material mainMaterial;
	
    void Start() {
        MeshFilter[] filters = GetComponentsInChildren<MeshFilter>();
        // GetComponentsInChildren returns this object's own MeshFilter first, so the slots skip
        // index 0. For example, 5 filters give 4 combiners built from filters[1] to filters[4].
        CombineInstance[] combiners = new CombineInstance[filters.Length - 1];
        for (int i = 0; i < combiners.Length; i++) {
            combiners[i] = new CombineInstance();
        }
        for (int i = 0; i < combiners.Length; i++) {
            combiners[i].mesh = filters[i + 1].sharedMesh;
            // Maps each child's world placement into this object's local space, so the merged mesh
            // sits where the children were.
            combiners[i].transform = transform.worldToLocalMatrix * filters[i + 1].transform.localToWorldMatrix;
            filters[i + 1].gameObject.SetActive(false);
        }
        GetComponent<MeshFilter>().mesh = new Mesh();
        GetComponent<MeshFilter>().mesh.name = "New Mesh";
        GetComponent<MeshFilter>().mesh.CombineMeshes(combiners);
        GetComponent<MeshRenderer>().sharedMaterial = mainMaterial;
        gameObject.SetActive(true);
        destroyChildren();
        Destroy(this);
    }

    void destroyChildren() {
        for (int i = 0; i < transform.childCount; i++) {
            // Only direct children are destroyed here, each after a random delay of 0 to 15
            // seconds.
            Destroy(transform.GetChild(i).gameObject, Random.value * 15f);
        }
    }
}
