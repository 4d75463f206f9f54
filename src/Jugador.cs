/*
 * Controls a player ship that fires automatically according to its flame's power and moves
 * vertically when the player drags on its own half of the screen. It also reacts to hits and magic
 * pickups. Start reads power, magic type and shield from GameManager, Update fires, FixedUpdate
 * moves and clamps, and OnTriggerEnter2D resolves damage and pickups.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Vertical limits for y clamping, also used by Enemigo5.
/// </summary>
[System.Serializable]
public class Boundary{
	public float yMin, yMax;
}

public class Jugador : MonoBehaviour {
	
	public float speed;

	public Boundary boundary;

	public GameObject shot;
	public GameObject shotP;
	public Transform shotSpawn_1;
	public Transform shotSpawn_2;
	public Transform shotSpawn_3;
	public float fireRate = 0.5f;
	public GameObject Explosion;

	private Rigidbody2D rb;
	private float nextFire;
	private int Potencia;
	private int Magia;

	public GameObject EscudoS;
	public bool Escudo;

	private bool auxDisp;

	// Use this for initialization
	void Start () {
		rb = GetComponent<Rigidbody2D>();
		Potencia =FindObjectOfType<GameManager>().Flamas[FindObjectOfType<GameManager>().LlamaIndex].potencia;
		Magia = FindObjectOfType<GameManager> ().Flamas [FindObjectOfType<GameManager> ().LlamaIndex].Magia;
		Debug.Log (Potencia);

		Escudo = FindObjectOfType<GameManager> ().EscudoTemp;
		EscudoS.SetActive (Escudo);
	}
	
	// Update is called once per frame
	void Update () {

		if ( Time.time > nextFire) 
		{
			nextFire = Time.time + fireRate;
			// Potencia 3 alternates ticks: the twin shot on one tick, then a single shotP on the
			// next. Any value other than 1 to 3 fires nothing.
			switch (Potencia) {
			case 1:
				Instantiate(shot, shotSpawn_1.position, shotSpawn_1.rotation);
				break;
			case 2:
				Instantiate(shot, shotSpawn_1.position, shotSpawn_1.rotation);
				Instantiate(shot,shotSpawn_2.position, shotSpawn_2.rotation);
				break;
			case 3:
				if (!auxDisp) {
					Instantiate (shot, shotSpawn_1.position, shotSpawn_1.rotation);
					Instantiate (shot, shotSpawn_2.position, shotSpawn_2.rotation);
					auxDisp = true;
				} else {
					Instantiate (shotP, shotSpawn_3.position, shotSpawn_3.rotation);
					auxDisp = false;
				}
				break;
			}

		}

	}

	void FixedUpdate () {

		if (Input.touchCount == 1) {

			Touch touch = Input.touches[0];
			// Only the sign of the touch's world x matters. An instance on the left half answers
			// only left-half drags, and one on the right answers only right-half drags.
			Vector2 touchPosition = Camera.main.ScreenToWorldPoint(touch.position);
			if (touch.phase == TouchPhase.Moved && touchPosition.x < 0.0f) {

				if (transform.position.x < 0) {
					// Motion is vertical only. The factor 0.02 scales the pixel delta, so a
					// 50-pixel drag moves the ship 1 unit along its local y.
					transform.Translate (touch.deltaPosition.x * 0, touch.deltaPosition.y * 0.02f, 0);
				}

			} 

			if (touch.phase == TouchPhase.Moved && touchPosition.x > 0.0f) {

				if (transform.position.x > 0) {
					transform.Translate (touch.deltaPosition.x * 0, touch.deltaPosition.y * 0.02f, 0);
				}

			} 
		} 


		if (Input.touchCount == 2) 
		{

			Touch touch1 = Input.touches[0];
			Touch touch2 = Input.touches[1];
			Vector2 touchPosition1 = Camera.main.ScreenToWorldPoint(touch1.position);
			Vector2 touchPosition2 = Camera.main.ScreenToWorldPoint(touch2.position);

			// After the swap, touch1 is the left-half touch whenever either touch is on the left,
			// so each half keeps driving its own instance.
			if(touchPosition1.x > 0.0f) {
				Touch TempTouch = touch1;
				touch1 = touch2;
				touch2 = TempTouch;
				Vector2 TemptouchPos = touchPosition1;
				touchPosition1 = touchPosition2;
				touchPosition2 = TemptouchPos;
			}
			if (touch1.phase == TouchPhase.Moved && touchPosition1.x < 0.0f) {

				if (transform.position.x < 0) {
					transform.Translate (touch1.deltaPosition.x * 0, touch1.deltaPosition.y * 0.02f, 0);
				}

			} 

			if (touch2.phase == TouchPhase.Moved && touchPosition2.x > 0.0f) {

				if (transform.position.x > 0) {
					transform.Translate (touch2.deltaPosition.x * 0, touch2.deltaPosition.y * 0.02f, 0);
				}

			} 


		}

		rb.position = new Vector2
			(
				rb.position.x, 
				Mathf.Clamp (rb.position.y, boundary.yMin, boundary.yMax)
			);
	}
	void OnTriggerEnter2D(Collider2D other){
		if (other.tag == "Enemy" || other.tag == "DisparoJugador" || other.tag == "DisparoEnemigo" || other.tag == "DisparoP") {
			// This check has to run before the one below. In the other order, a shielded hit would
			// first remove the shield and then kill the player.
			if (Escudo == false) {
				Instantiate (Explosion, transform.position, transform.rotation);
				Destroy (gameObject);
				FindObjectOfType<ControlInter>().PanelPerder();
			}

		}

		if (other.tag == "Enemy" || other.tag == "DisparoJugador" || other.tag == "DisparoEnemigo" || other.tag == "DisparoP") {
			if (Escudo == true) {
				Escudo = false;
				EscudoS.SetActive(false);
			}
		}

		if (other.tag == "Magia") {
			Destroy (other.gameObject);
			// The effect depends on the flame's Magia value, not on the pickup. For any other
			// value the pickup is simply consumed.
			switch (Magia) {

			case 1:
				Escudo = true;
				EscudoS.SetActive (true);
					break;
			case 2:
				FindObjectOfType<LLamarada> ().Activate ();
				break;
			case 3:
				FindObjectOfType<MTiempo> ().Activate ();
				break;
			case 4:
				// From 0.5 this gives 0.1. A second pickup within 2 s makes it negative, which
				// fires every frame, and each timer gives its 0.4 back.
				fireRate -= 0.4f;
				StartCoroutine(TempDispMagia());
				
				break;

			}

		
		}

	}

	IEnumerator TempDispMagia()
	{
		yield return new WaitForSeconds(2);
		fireRate += 0.4f;
	}
}
