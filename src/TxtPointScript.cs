using UnityEngine;

public class TxtPointScript : MonoBehaviour
{

    // Use this for initialization
    void Start () {
        // The object destroys itself one second after starting, whatever its tweens are doing.
        Invoke("destroyAfterTweens", 1.0f);
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    private void destroyAfterTweens() {
        Destroy(gameObject);
    }
}
