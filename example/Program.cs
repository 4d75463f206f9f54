// Runs the battle for a few seconds with the flame given as the one argument (0 to 9), delivers what
// the engine's physics would, and prints what happened.
using System;
using GooglePlayGames;
using UnityEngine;
using Object = UnityEngine.Object;

// The flame index comes from the first argument, or is 0 when there is none. int.Parse throws on
// text that is not a number.
int llama = args.Length > 0 ? int.Parse(args[0]) : 0;
Escena.Batalla(llama);
// The ads script is placed here because Batalla leaves it out.
GoogleMobileAdsScript anuncios = Escena.Poner<GoogleMobileAdsScript>();
Jugador jugador = Object.FindObjectOfType<Jugador>();
Enemigo5 enemigo = Object.FindObjectOfType<Enemigo5>();
EnemigoJefe jefe = Object.FindObjectOfType<EnemigoJefe>();
ControlInter inter = Object.FindObjectOfType<ControlInter>();
string Donde(Component c) => $"({c.transform.position.x:0.00}, {c.transform.position.y:0.00})";

// Two simulated seconds run the scripts, so the shots counted below have time to spawn.
EngineHost.Run(2f);
Console.WriteLine($"Flame {llama} ({jugador.gameObject.name}) at {Donde(jugador)}");
Console.WriteLine($"Shots fired in 2 s: player {Escena.Contar("DisparoJugador")} + {Escena.Contar("DisparoP")} power shots, enemies {Escena.Contar("DisparoEnemigo")}");
Console.WriteLine($"Enemigo5 at {Donde(enemigo)}, boss at {Donde(jefe)}");

int golpes = 0;
// Player shots keep coming until the enemy destroys itself; a destroyed object compares equal to
// null. With health 3 this takes 3 shots, and the boss with health 5 takes 5.
for (; enemigo != null; golpes++) Escena.Golpe(enemigo, "DisparoJugador");
Console.WriteLine($"Enemigo5 fell after {golpes} shots; coins: {inter.TextoMonedas.text}");
for (golpes = 0; jefe != null; golpes++) Escena.Golpe(jefe, "DisparoJugador");
Console.WriteLine($"Boss fell after {golpes} shots; coins: {inter.TextoMonedas.text}");
Console.WriteLine($"Achievement steps: {PlayGamesPlatform.Instance.Steps["YOUR_ACHIEVEMENT_ID"]}");

// With no shield, an enemy shot destroys the player and opens the lose panel.
Escena.Golpe(jugador, "DisparoEnemigo");
EngineHost.Run(0.5f);
Console.WriteLine($"Player hit by an enemy shot: {(jugador == null ? "destroyed" : "alive")}; lose panel open: {inter.PanelDerrota.activeSelf}");

// The request loads the stub's rewarded video, and the show then plays it and raises the reward.
anuncios.RequestRewardBasedVideo();
anuncios.ShowRewardBasedVideo();
Console.WriteLine($"Rewarded videos watched: {Object.FindObjectOfType<GameManager>().contVideo}");
