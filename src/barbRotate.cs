using UnityEngine;

public class barbRotate : MonoBehaviour {

	// Use this for initialization
	void Start () {
	// Turns each spawned wire 90 degrees about Y, once at start.
	transform.rotation = Quaternion.Euler(0f, 90f, 0f);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
