/*
 * Spawns a clash effect one unit above this object, at depth -12.7 and with this object's
 * rotation, whenever it collides with an object named Box04, Box03 or Bip01_R_Finger2.
 */
using UnityEngine;

public class espada : MonoBehaviour {
    public GameObject espadachoque;
    private GameObject pespadachoque;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    void OnCollisionEnter(Collision collision)

    {
        // Matching is by exact GameObject name, so an instantiated copy, whose name gains a
        // (Clone) suffix, would not match.
        if (collision.gameObject.name == "Box04")
        {
            pespadachoque = Instantiate(espadachoque, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), transform.rotation);
        }

        if (collision.gameObject.name == "Box03")
        {
            pespadachoque = Instantiate(espadachoque, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), transform.rotation);
        }

        if (collision.gameObject.name == "Bip01_R_Finger2")
        {
            pespadachoque = Instantiate(espadachoque, new Vector3(transform.position.x, transform.position.y + 1, -12.7f), transform.rotation);
        }

    }
}
