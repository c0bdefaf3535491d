using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Merges the meshes of the MeshFilters below this object into one new mesh in its own MeshFilter.
/// Drive waits for done before it hangs the car's skin.
/// </summary>
public class CombineChildren : MonoBehaviour {
    public bool done;

    void Start() {
        var parts = new List<CombineInstance>();
        foreach (MeshFilter filter in GetComponentsInChildren<MeshFilter>()) {
            if (filter.gameObject != gameObject) {
                var part = new CombineInstance();
                part.mesh = filter.mesh;
                parts.Add(part);
            }
        }
        var mesh = new Mesh();
        mesh.CombineMeshes(parts.ToArray(), true, false);
        GetComponent<MeshFilter>().mesh = mesh;
        done = true;
    }
}
