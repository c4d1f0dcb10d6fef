using UnityEngine;

/// <summary>
/// Holds no state and runs no per-frame work.
/// </summary>
public class game26 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
