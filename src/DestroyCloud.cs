using UnityEngine;

public class DestroyCloud : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The cloud effect removes itself 0.8 s after it appears.
		Invoke ("DestroyIt", 0.8f);
	}

	void DestroyIt(){
		Destroy (this.gameObject);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
