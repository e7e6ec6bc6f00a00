using UnityEngine;

public class flyinghelli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        // The turn is 5 degrees per frame, so spin speed follows frame rate: 300 degrees a second
        // at 60 fps.
        gameObject.transform.Rotate(new Vector3(0, 5, 0));

    }
}
