/*
 * Drives one creature that wanders inside a clamped 2D box toward random goals. When an object
 * tagged "purplz" stays in its trigger nearby, it shows an expression, plays a sound and two
 * seconds later rushes ten units toward it. The static countNum and mass are shared by every
 * instance, so each newly started one takes the next number sprites and a heavier Rigidbody2D,
 * both cycling. pop shrinks it away and disables its colliders, and unpop restores it. Timing runs
 * through Invoke on "rush" and "activeRush", with canRush gating whether a rush goes ahead.
 */
using UnityEngine;
using Holoville.HOTween;

public class PlayerScript : MonoBehaviour {
    public GameObject target;
    public Vector3 targetPosition;
    public bool isRush;
    public bool popped;
    public float moveDuration = 30f;
    /// <summary>
    /// Shared by all instances: each Start uses the current value and then adds 2, wrapping past 25
    /// back to 5, so masses run 5, 7, …, 25.
    /// </summary>
    public static float mass = 5f;
    float limitLeft = -9.7f;
    float limitRight = 9.7f;
    /// <summary>
    /// The "top" limit is the negative y bound; the clamp in FixedUpdate relies on limitTop being
    /// below limitBottom.
    /// </summary>
    float limitTop = -15;
    float limitBottom = 15;
    public bool canRush = true;
    public SpriteRenderer sprite;
    public SpriteRenderer expression;
    Collider2D[] colliders;
    public SpriteRenderer num1;
    public SpriteRenderer num2;
    public SpriteRenderer num3;
    /// <summary>
    /// Shared by all instances: it picks a block of three sprites and cycles 0–4, so spritesNum
    /// needs at least 15 entries (block 4 reads indices 12–14).
    /// </summary>
    public static int countNum;
    public Sprite[] spritesNum;

    // Use this for initialization
    void Start() {
        targetPosition = new Vector3(Random.Range(limitLeft, limitRight), Random.Range(limitBottom, limitTop));
        colliders = GetComponents<Collider2D>();

        num1.sprite = spritesNum[countNum * 3];
        num2.sprite = spritesNum[countNum * 3 + 1];
        num3.sprite = spritesNum[countNum * 3 + 2];
        countNum++;
        if (countNum > 4)
        {
            countNum = 0;
        }
        GetComponent<Rigidbody2D>().mass = mass;
        mass += 2;
        if (mass > 25)
        {
            mass = 5;
        }
    }

    void FixedUpdate() {
        if (!target)
        {
            // Unity's Vector3 equality is approximate, so this fires once Lerp has placed the
            // creature on its goal.
            if (transform.localPosition == targetPosition)
            {
                // Reaching a goal, including the end of a rush, restores volume, re-enables
                // rushing 2 seconds later, and picks a new random goal and speed.
                CancelInvoke("activeRush");
                GetComponent<AudioSource>().volume = 1;
                Invoke("activeRush", 2);
                isRush = false;
                expression.gameObject.SetActive(false);
                moveDuration = Random.Range(25f, 30f);
                targetPosition = new Vector3(Random.Range(limitLeft, limitRight), Random.Range(limitBottom, limitTop), 0);
            }
        }
        else
        {
            targetPosition = target.transform.localPosition;

            targetPosition.z = 0;
        }
        Vector3 diff = transform.localPosition - targetPosition;
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        sprite.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // The clamp keeps wander and rush goals inside the box, so a rush aimed past an edge stops
        // at the edge; the rotation above was taken before clamping.
        if (targetPosition.x < limitLeft)
        {
            targetPosition.x = limitLeft;
        }
        else if (targetPosition.x > limitRight)
        {
            targetPosition.x = limitRight;
        }
        if (targetPosition.y < limitTop)
        {
            targetPosition.y = limitTop;
        }
        else if (targetPosition.y > limitBottom)
        {
            targetPosition.y = limitBottom;
        }

        // The factor 1/(moveDuration × distance) makes each step cover 1/moveDuration units. At
        // distance 5 with moveDuration 25, the factor is 0.008 and the step 0.04. Near the goal
        // the factor passes 1, Lerp clamps it, and the creature snaps onto the goal.
        transform.localPosition = Vector3.Lerp(transform.position, targetPosition, 1 / (moveDuration * Vector3.Distance(transform.position, targetPosition)));
    }

    void activeRush()
    {
        canRush = true;
    }
    public void pop()
    {
        // Turning colliders off stops trigger callbacks while popped, and canRush false makes any
        // pending rush return early; the shrink to zero takes 0.3 seconds.
        canRush = false;
        gameObject.GetComponent<AudioSource>().enabled = false;
        popped = true;
        int i;
        for (i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = false;
        }
        HOTween.To(transform, 0.3f, "localScale", Vector3.zero);
    }
    public void unpop()
    {
        isRush = false;
        canRush = true;
        moveDuration = Random.Range(25f, 30f);
        // Cancels a rush still queued from before the pop; the scale is restored instantly rather
        // than tweened.
        CancelInvoke("rush");
        gameObject.GetComponent<AudioSource>().enabled = true;
        transform.localScale = Vector2.one;
        int i;
        for (i = 0; i < colliders.Length; i++)
        {
            colliders[i].enabled = true;
        }
        popped = false;

    }
    void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "purplz")
        {
            target = coll.gameObject;
            moveDuration = Random.Range(20f, 30f);
        }
    }
    void OnTriggerStay2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "purplz")
        {
            // The warning starts once per approach: it needs a target, no rush already under way,
            // and a goal within 4 units. isRush then stays true until exit, a reached goal or
            // unpop, so it won't repeat.
            if (target && !isRush && Vector3.Distance(transform.position, targetPosition) < 4)
            {
                expression.gameObject.SetActive(true);
                AudioEngine.Instance.PlaySound(Sounds.MAD, false, 0.3f);
                //Lanzar animacion.
                expression.GetComponent<Animator>().SetInteger("anim", Random.Range(0, 2));
                // rush runs 2 seconds later and does nothing if the target has left or rushing is
                // disabled.
                Invoke("rush", 2);
                isRush = true;
            }
            else
            {
                // Picks up a purplz that was already inside the trigger when the previous target
                // was dropped.
                if (!target && !isRush)
                {
                    target = coll.gameObject;
                    moveDuration = Random.Range(20f, 30f);

                }
            }
        }
    }
    void OnTriggerExit2D(Collider2D coll)
    {
        if (coll.gameObject.tag == "purplz")
        {
            target = null;
            // Losing the target clears the warning and re-arms rushing after 2 seconds, replacing
            // any pending re-arm.
            moveDuration = Random.Range(20f, 30f);
            isRush = false;
            expression.gameObject.SetActive(false);
            CancelInvoke("activeRush");
            Invoke("activeRush", 2);
        }
    }
    void rush()
    {
        if (!target || !canRush)
        {
            return;
        }
        GetComponent<AudioSource>().volume = 0;
        AudioEngine.Instance.PlaySound(Sounds.PLAYER_RUN, false, 0.5f);
        canRush = false;
        moveDuration = 8;
        Vector3 diff = transform.localPosition - target.transform.localPosition;
        float angle = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        sprite.transform.localRotation = Quaternion.AngleAxis(angle, Vector3.forward);

        // The goal lies 10 units along the direction to the target, overshooting it. Clearing
        // target makes FixedUpdate steer to this fixed point, and moveDuration 8 gives steps of
        // 0.125. Volume stays at 0 until the goal is reached.
        targetPosition = transform.localPosition + Vector3.Normalize(target.transform.localPosition - transform.localPosition) * 10;
        targetPosition.z = 0;
        target = null;
        expression.gameObject.SetActive(false);


    }
    
}
