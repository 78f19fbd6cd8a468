using UnityEngine;

/// <summary>
/// On start, moves the Rigidbody's centre of mass 0.5 below its origin, making it harder to tip.
/// </summary>
public class test : MonoBehaviour {

	// Use this for initialization
	void Start () {
		//CoM移動
		GetComponent<Rigidbody>().centerOfMass = new Vector3(0.0f, -0.5f, 0.0f);
    }

	// Update is called once per frame
	void Update () {


    }
}
