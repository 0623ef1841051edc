/*
 * Drives a star object's gauge and state changes through its Animator and named child objects:
 * active switches it to its active look, anim hides the gauge and starts the ending animation, and
 * destroy removes the object.
 */
using UnityEngine;

public class StarScript : MonoBehaviour
{
    public SpriteRenderer star;
    public SpriteRenderer circle;
    public Transform jauge;

    // Use this for initialization
    void Start () {
        // Overwrites any inspector value with the child named jauge, which updateJauge and active
        // rely on.
        jauge = transform.FindChild("jauge");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void updateJauge(float amount) {
        // Only the x scale changes; for example, 0.5 shows the gauge at half its unscaled width.
        jauge.localScale = new Vector3(amount, 1, 1);
    }

    public void active() {
        GetComponent<Animator>().SetBool("isActive", true);
        transform.FindChild("arrows").gameObject.SetActive(false);
        // Widens the collider radius to 2.5 units while active.
        GetComponent<CircleCollider2D>().radius = 2.5f;
        star.color = Color.white;
        jauge.gameObject.SetActive(true);
        transform.FindChild("jaugeContour").gameObject.SetActive(true);
    }

    public void anim() {
        jauge.gameObject.SetActive(false);
        transform.FindChild("jaugeContour").gameObject.SetActive(false);
        GetComponent<Animator>().SetBool("isEnding", true);
    }

    public void destroy() {
        Destroy(gameObject);
    }
}
