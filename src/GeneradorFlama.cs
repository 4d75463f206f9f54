using UnityEngine;

public class GeneradorFlama : MonoBehaviour {
	public GameObject[] Llamas;

	/// <summary>
	/// Llamas must be ordered like LlamaIndex. Runs in Awake, before other objects' Start.
	/// </summary>
	void Awake () {
		int Index;
		Index = FindObjectOfType<GameManager> ().LlamaIndex;
		Instantiate (Llamas [Index], transform.position, transform.rotation);
	}
		

}
