/*
 * Tests GameManager packing flame locks and counters into ImportantValues and unpacking them
 * again. It also checks that a second GameManager destroys itself and that JsonUtil parses an
 * array. The ads test captures console output while it drives the ads script against the ads stub.
 * In that stub, LoadAd marks an ad loaded and Show plays out its events, then leaves the ad
 * unloaded.
 */
using System;
using System.IO;
using GoogleMobileAds.Api;
using UnityEngine;
using Xunit;
using static Prueba;

public class JuegoTests {

	[Fact]
	public void GameManagerEmpaquetaYDesempaquetaLosValores() {
		EngineHost.Clear();
		GameManager gm = Escena.GameManager(0);
		gm.Flamas[3].Boqueada = true;
		gm.Monedas = 120;
		gm.BatallasGanadas = 4;
		gm.EnemigosMuertos = 37;
		gm.InicializarValores();
		// The first ten slots hold the lock flags as 0 or 1, followed by coins, battles won and
		// enemies killed.
		Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 0, 0, 0, 0, 120, 4, 37 }, gm.ImportantValues);
		gm.ImportantValues = new[] { 0, 2, 0, 0, 0, 0, 0, 0, 0, 1, 5, 6, 7 };
		gm.ActualizarValores();
		// A 2 in slot 1 still reads as locked.
		Assert.Equal(new[] { false, true, false, false, false, false, false, false, false, true }, Array.ConvertAll(gm.Flamas, f => f.Boqueada));
		Assert.Equal((5, 6, 7), (gm.Monedas, gm.BatallasGanadas, gm.EnemigosMuertos));
	}

	[Fact]
	public void UnSegundoGameManagerSeDestruye() {
		EngineHost.Clear();
		GameManager primero = Escena.GameManager(0);
		GameManager segundo = Escena.GameManager(1);
		Assert.True(segundo == null);
		Assert.Same(primero, Buscar<GameManager>());
	}

	[Fact]
	public void LosAnunciosCarganSeMuestranYRecompensan() {
		Batalla();
		Escena.Poner<ControlTienda>("Untagged", t => t.MonedasCofre = 100);
		// Start subscribes to the one rewarded video of the process, so one script serves every case.
		GoogleMobileAdsScript anuncios = Escena.Poner<GoogleMobileAdsScript>();
		EngineHost.Step();
		GameManager gm = Buscar<GameManager>();
		StringWriter salida = new StringWriter();
		TextWriter consola = Console.Out;
		Console.SetOut(salida);
		try {
			// This show comes before any request, so it prints the not-ready line first.
			anuncios.ShowRewardBasedVideo();
			// With CofreG set, the reward goes to the shop chest: 100 coins, and the video count
			// stays unchanged.
			anuncios.CofreG = true;
			anuncios.RequestRewardBasedVideo();
			anuncios.ShowRewardBasedVideo();
			Assert.Equal((100, 0), (gm.Monedas, gm.contVideo));
			anuncios.CofreG = false;
			anuncios.RequestRewardBasedVideo();
			anuncios.ShowRewardBasedVideo();
			anuncios.ShowRewardBasedVideo();
			Assert.Equal((100, 1), (gm.Monedas, gm.contVideo));
			anuncios.RequestBanner();
			anuncios.DestroyBanner();
			anuncios.RequestInterstitial();
			anuncios.ShowInterstitial();
			anuncios.ShowInterstitial();
		} finally {
			Console.SetOut(consola);
		}
		string[] lineas = salida.ToString().Split(Environment.NewLine, StringSplitOptions.RemoveEmptyEntries);
		Assert.Equal("Reward based video ad is not ready yet", lineas[0]);
		Assert.Equal("Reward based video ad is not ready yet", lineas[11]);
		// The banner loads, the interstitial loads, opens and closes, and its second show finds
		// nothing loaded.
		Assert.Equal(new[] { "HandleAdLoaded event received", "HandleInterstitialLoaded event received",
			"HandleInterstitialOpened event received", "HandleInterstitialClosed event received",
			"Interstitial is not ready yet" }, lineas[12..]);
	}

	[Fact]
	public void JsonUtilLeeElArregloEnOrden() {
		// The third argument converts each string element of the array.
		Assert.Equal(new[] { 3, 5, 8 }, JsonUtil.JsonStringToArray("{\"v\":[\"3\",\"5\",\"8\"]}", "v", int.Parse));
	}
}
