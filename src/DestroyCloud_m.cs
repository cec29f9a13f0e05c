using UnityEngine;

public class DestroyCloud_m : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Same as DestroyCloud, but it lives only 0.5 s.
		Invoke ("DestroyIt", 0.5f);
	}
	
	void DestroyIt(){
		Destroy (this.gameObject);
	}
}
