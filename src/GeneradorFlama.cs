/*
 * Spawns, at this object's position, the Llamas prefab chosen by GameManager's LlamaIndex.
 */
using UnityEngine;

public class GeneradorFlama : MonoBehaviour {
	public GameObject[] Llamas;

	void Awake () {
		Instantiate (Llamas [FindObjectOfType<GameManager> ().LlamaIndex], transform.position, transform.rotation);
	}
		

}
