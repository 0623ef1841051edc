/*
 * Moves the player character toward the pointer while the mouse button is held, turning it along
 * the drag and clamping its target inside fixed bounds. Update reads button presses and sets
 * sprite order; FixedUpdate moves it at a constant speed set by duration. Trigger contacts tagged
 * pausable freeze it for one second, and slowable ones halve its speed for three seconds while
 * dropping paper copies. A collision with an enemy sets isLosing, which stops all further
 * movement, and optional delegates let other code react to the same contacts.
 */
using UnityEngine;

public class PurplzScript : MonoBehaviour {

	public bool isLosing = false;
	public bool paused = false;
	public SpriteRenderer purplz;
    public GameObject circles;

	private Animator purplzAnimator;

	private float limitLeft = -7.7f;
	private float limitRight = 7.7f;
	private float limitTop = -13.0f;
	private float limitBottom = 13.0f;

	private float duration = 12.0f;

	public delegate void PurplzDelegate (GameObject collider);
	public PurplzDelegate Collide { get; set; }
	public PurplzDelegate Trigger { get; set; }
	public PurplzDelegate ExitTrigger { get; set; }


    // paper
    public GameObject paper;

	// Use this for initialization
	void Start () {
		targetPosition = transform.localPosition;
		purplzAnimator = GetComponentInChildren<Animator> ();
	}
	
	// Update is called once per frame
	void Update () {
		// Beyond 9.2 above or below, the sprite drops to sorting order 5; otherwise it draws at 7.
		if (transform.localPosition.y > 9.2f) {
			purplz.sortingOrder = 5;
		} else if (transform.localPosition.y < -9.2f) {
			purplz.sortingOrder = 5;
		} else {
			purplz.sortingOrder = 7;
		}
		if ( isLosing || paused) {
			return;
		}
		// A press targets the pointer's world point, and a release targets the current position so
		// the character stops where it is.
		if ( Input.GetMouseButtonDown(0) ) {
			targetPosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			targetPosition.z = 0;
		} else if ( Input.GetMouseButtonUp(0) ) {
            targetPosition = transform.localPosition;
		}
	}
    private Vector3 targetPosition;

	void FixedUpdate () {
		if ( isLosing || paused ) {
			return;
		}
		Vector3 v = targetPosition;
		if ( Input.GetMouseButton(0) ) {
			v = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			v.z = 0;
		}
		// While dragging, the target only jumps to the pointer once they are more than 1 unit
		// apart, but the facing follows every pointer change.
		if ( v != targetPosition ) {
			if ( Vector3.Distance(v, targetPosition) > 1 ) {
				targetPosition = v;
			}
			// Using position minus pointer turns the local x axis to point away from the pointer.
			Vector3 direction = transform.localPosition - v;
			float angle = Mathf.Atan2(direction.y, direction.x)*Mathf.Rad2Deg;
			transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);
		}
		if ( targetPosition.x < limitLeft )	 {
			targetPosition.x = limitLeft;
		} else if ( targetPosition.x > limitRight ) {
			targetPosition.x = limitRight;
		}
		// Y is held within -13 to 13, with limitTop acting as the lower bound.
		if ( targetPosition.y < limitTop) {
			targetPosition.y = limitTop;
		} else if ( targetPosition.y > limitBottom ) {
			targetPosition.y = limitBottom;
		}
		// t is 1/(duration*distance), so each step covers distance*t = 1/duration units: 1/12 unit
		// at duration 12, 1/24 while slowed. Lerp clamps t to 1, so once the gap is smaller than
		// one step, or zero, it lands on the target.
		transform.localPosition = Vector3.Lerp(transform.position,targetPosition, 1/(duration*Vector3.Distance(transform.position,targetPosition)));
		purplzAnimator.SetBool ("move", transform.localPosition != targetPosition);
	}

    void addPaper() {
        GameObject glitter = Instantiate(paper) as GameObject;
        glitter.transform.parent = transform.parent;
        glitter.transform.localPosition = transform.localPosition;
        glitter.transform.localRotation = transform.localRotation;
    }

	void pause() {
        AudioEngine.Instance.PlaySound(Sounds.PAUSABLE, false, 0.8f);
		purplzAnimator.SetBool ("isSwiping", true);
		// Resetting the target stops motion during the pause and afterwards, until the pointer
		// pulls it again.
		targetPosition = transform.localPosition;
		paused = true;
		Invoke("unpause", 1);
	}

	void unpause () {
		purplzAnimator.SetBool ("isSwiping", false);
		paused = false;
	}

	void slow() {
        AudioEngine.Instance.PlaySound(Sounds.PAPER, false, 0.6f);
		circles.SetActive(true);
		purplzAnimator.SetBool ("isSlow", true);
		// Doubling duration halves the distance per physics step; unslow divides it back after 3
		// seconds.
		duration *= 2.0f;
		Invoke ("unslow", 3);
        InvokeRepeating("addPaper", 0.5f, 0.5f);
	}

	void unslow () {
        CancelInvoke("addPaper");
		circles.SetActive(false);
		purplzAnimator.SetBool ("isSlow", false);
		duration /= 2.0f;
	}

	/// <summary>
	/// Trigger fires for every contact, whatever its tag, before the tag check.
	/// </summary>
	void OnTriggerEnter2D(Collider2D coll) {
		if ( Trigger != null ) {
			Trigger(coll.gameObject);
		}
		if (coll.gameObject.tag == "pausable") {
			pause();
		} else if (coll.gameObject.tag == "slowable") {
			slow();
		}
	}

	void OnTriggerExit2D(Collider2D coll) {
		if ( ExitTrigger != null ) {
			ExitTrigger(coll.gameObject);
		}
	}

	/// <summary>
	/// Collide runs while isLosing is still false; after it is set, Update and FixedUpdate skip
	/// input and movement.
	/// </summary>
	void OnCollisionEnter2D(Collision2D coll) {
		if ( coll.collider.tag == "enemy") {
			purplzAnimator.SetBool ("isLosing", true);
			if ( Collide != null ) {
				Collide(coll.gameObject);
			}
			isLosing = true;
		}
	}
}
