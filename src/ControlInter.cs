using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The battle's interface: the coins won, the lose panel and the rewarded videos watched.
/// </summary>
public class ControlInter : MonoBehaviour {

	public Text TextoMonedas;
	public GameObject PanelDerrota;

	public void ActualizarMonedas(int Valor){
		GameManager gm = FindObjectOfType<GameManager> ();
		gm.MonedasBatalla += Valor;
		TextoMonedas.text = gm.MonedasBatalla.ToString ();
	}

	public void PanelPerder(){
		PanelDerrota.SetActive (true);
	}

	public void ContVideo(){
		FindObjectOfType<GameManager> ().contVideo++;
	}

}
