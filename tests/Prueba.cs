using UnityEngine;
using Xunit;

// The engine stand-in keeps its scene in static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Prueba {

	// The example's battle with flame 0 given these powers, its scripts started.
	public static void Batalla(int potencia = 1, int magia = 0, bool escudo = false) {
		Escena.Batalla(0);
		GameManager gm = Object.FindObjectOfType<GameManager>();
		gm.Flamas[0].potencia = potencia;
		gm.Flamas[0].Magia = magia;
		gm.EscudoTemp = escudo;
		EngineHost.Step();
	}

	public static T Buscar<T>() where T : Object => Object.FindObjectOfType<T>();
}
