// Stand-in for the leaderboard (a sign-in service): no player is ever signed in.
using UnityEngine;

public class KTGameCenter : MonoBehaviour {
	public void ShowLeaderboard () {
		print ("leaderboard: no player is signed in");
	}
}
