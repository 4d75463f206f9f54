using System.Collections;
using UnityEngine;

public class MTiempo : MonoBehaviour {

	private BoxCollider2D Bc;

	void Start(){
		Bc = GetComponent<BoxCollider2D>();
	}

	/// <summary>
	/// Opens the collider tagged MagiaTiempo for 0.2 s; the enemies it touches stand still.
	/// </summary>
	public void Activate(){
		Bc.enabled = true;
		StartCoroutine(Temp());
	}

	private IEnumerator Temp() {
		yield return new WaitForSeconds(0.2f);
		Bc.enabled = false;
	}

}
