/*
 * Forwards an achievement increment to Play Games and ignores whether it succeeded.
 */
using GooglePlayGames;
using UnityEngine;

public class PlayGamesScript : MonoBehaviour {

	public static void IncrementAchievement(string id, int steps){
		PlayGamesPlatform.Instance.IncrementAchievement (id, steps, (bool success) => { });
	}

}
