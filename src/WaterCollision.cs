/*
 * Shrinks Fire-tagged particle systems hit by this object's particles and wins the level when one
 * burns out.
 */
using UnityEngine;

public class WaterCollision : MonoBehaviour
{
	GamePlayUi gpui;
	// Use this for initialization
	void Start () {
		gpui = FindObjectOfType<GamePlayUi>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnParticleCollision (GameObject ps) {
		if (ps.gameObject.tag == "Fire") {
			// Each hit cuts startLifetime by 0.03. Starting from 1, it takes 32 hits to drop below
			// 0.06.
			ps.GetComponent<ParticleSystem> ().startLifetime -= 0.03f;
			if (ps.GetComponent<ParticleSystem> ().startLifetime < 0.06f) {
				ps.GetComponent<ParticleSystem> ().startLifetime = 0.061f;
				ps.gameObject.SetActive (false);
				gpui.LevelComplete();
			}
		}
	}
}
