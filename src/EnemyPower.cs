using UnityEngine;

public class EnemyPower : MonoBehaviour {

    /// <summary>
    /// Tuning value only, since neither callback does anything.
    /// </summary>
    public float DamageFactor;

	// Use this for initialization
	void Start () 
    {
		
	}
	
	// Update is called once per frame
	void Update () 
    {
		
	}
}
