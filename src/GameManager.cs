/*
 * Holds game state as a single instance that survives scene loads, and copies flame lock flags and
 * counters to and from the ImportantValues integer array.
 */
using System;
using UnityEngine;

public class GameManager : MonoBehaviour {

	
	private static GameManager gameManager; //Para que no se destruya al volver al mapa
	public int Monedas;
	public int BatallasGanadas;
	public int EnemigosMuertos;



	public PersonajeFlama[] Flamas;
	public int [] ImportantValues;

	public int contVideo;
	public int LlamaIndex; // Es lo que usas para definir la flama
	public int NBatalla;
	public int CantEnemigos;
	public bool EscudoTemp;
	public bool Opciones;
	public int indexE;
	public float VEnemigos;
	public int MonedasBatalla;
	public float TiempoAparicion;

	// Use this for initialization
	void Awake () {
		// This runs before the duplicate check, so an extra instance also fills its array before
		// it is destroyed.
		InicializarValores ();
		if (gameManager == null) {
			gameManager = this;
		} else if (gameManager != this) {
			Destroy (gameObject);
		}

		DontDestroyOnLoad (gameObject);
	}

	public int valorCont;
	public int ContAyuda;
	/// <summary>
	/// Layout: indexes 0–9 hold each flame's Boqueada as 0 or 1, then 10 holds Monedas, 11
	/// BatallasGanadas and 12 EnemigosMuertos. Flamas needs at least 10 entries and ImportantValues
	/// at least 13.
	/// </summary>
	public void InicializarValores(){
		
		for (int i = 0; i < 10; i++) {
			ImportantValues [i] = Convert.ToInt32( Flamas [i].Boqueada );
		}
		ImportantValues [10] = Monedas;
		ImportantValues [11] = BatallasGanadas;
		ImportantValues [12] = EnemigosMuertos;

	}

	public void ActualizarValores(){
		Monedas = ImportantValues [10];
		BatallasGanadas = ImportantValues [11];
		EnemigosMuertos = ImportantValues [12];

		for (int i = 0; i < 10; i++) {
			// Any nonzero value becomes true.
			Flamas [i].Boqueada = Convert.ToBoolean(ImportantValues [i]) ;
		}

	}

}
