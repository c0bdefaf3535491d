/*
 * Spawns a "car" prefab in Start and each frame keeps this object's x at its starting offset from
 * it.
 */
using UnityEngine;


public class LockX : MonoBehaviour {
	private float dist;
	private GameObject obj;

	void Start() {
		obj = (GameObject) Instantiate(Resources.Load("car"));
		dist = obj.transform.position.x - transform.position.x;
	}

	void Update() {
		transform.position = new Vector3(obj.transform.position.x - dist, transform.position.y, transform.position.z);
			}
}
