/*
 * Turns its box collider on for 0.2 s each time Activate is called.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LLamarada : MonoBehaviour {

	private BoxCollider2D Bc;

	void Start(){
		Bc = GetComponent<BoxCollider2D>();
	}
	void Update () {
		
	}


	public void Activate(){
		
		// If calls overlap, the first timer switches the collider off early.
		Bc.enabled = true;
		StartCoroutine(Temp());

	}

	private IEnumerator Temp() {
		yield return new WaitForSeconds(0.2f);
		Bc.enabled = false;
	}

}
