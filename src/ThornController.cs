/*
 * A checkup target that reacts once to its matching tool: a contact with the right tag marks it
 * done, plays its animation, hides it after a delay and raises the static onCheckupEvent that
 * CheckupHandler counts. Piodine targets work in two phases and are not hidden: piodine marks them
 * done, and a later pati contact clears the flag, shows the child and reports PATI.
 */
using UnityEngine;

public enum CHECKUPTYPE {
	THORN,
	LEAF,
	BUG,
	INJECTION,
	PIODINE,
	PATI
}

public class ThornController : MonoBehaviour {

	private Animator myAnimator;

	public CHECKUPTYPE myType;

	/// <summary>
	/// Stops repeated trigger entries from counting the same target twice.
	/// </summary>
	bool isDone;

	public delegate void CheckupAction(CHECKUPTYPE type);
	public static event CheckupAction onCheckupEvent;    

	void OnEnable() {
		isDone = false;
		// The first child stays hidden until an injection or pati contact turns it on.
		if (this.transform.childCount > 0) {
			this.transform.GetChild (0).gameObject.SetActive (false);
		}
	}

	void Awake() {
		myAnimator = GetComponent<Animator> ();
	}
	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter2D(Collider2D other) {
		// THORN
		if (other.gameObject.tag == "clipper" && !isDone && myType == CHECKUPTYPE.THORN) {
			isDone = true;
			myAnimator.Play ("thorn_fall");

			this.Invoke ("DisableMe", 0.9f);

			// Raising the event with no subscribers would throw, so it is checked first.
			if (onCheckupEvent != null) {
				onCheckupEvent (myType);
			}
		}

		// LEAF
		if (other.gameObject.tag == "brush" && !isDone && myType == CHECKUPTYPE.LEAF) {
			isDone = true;
			myAnimator.Play ("leaf_fall");

			this.Invoke ("DisableMe", 1.0f);

			if (onCheckupEvent != null) {
				onCheckupEvent (myType);
			}
		}

		// BUG
		if (other.gameObject.tag == "catcher" && !isDone && myType == CHECKUPTYPE.BUG) {
			isDone = true;
			myAnimator.Play ("bug_die");

			this.Invoke ("DisableMe", 1.0f);

			if (onCheckupEvent != null) {
				onCheckupEvent (myType);
			}
		}

        // INJECTION
        if (other.gameObject.tag == "injection" && !isDone && myType == CHECKUPTYPE.INJECTION) {
            isDone = true;

            // Assumes the injection target has a child; GetChild(0) throws if it has none.
            this.transform.GetChild(0).gameObject.SetActive(true);
            other.gameObject.SetActive(false);

            this.Invoke("DisableMe", 2.017f);

            if (onCheckupEvent != null) {
                onCheckupEvent(myType);
            }
        }

        // PIODINE
        if (other.gameObject.tag == "piodine" && !isDone && myType == CHECKUPTYPE.PIODINE)
        {
            isDone = true;

            if (onCheckupEvent != null)
            {
                onCheckupEvent(myType);
            }
        }

        if (other.gameObject.tag == "pati" && isDone && myType == CHECKUPTYPE.PIODINE)
        {
            isDone = false;

            this.transform.GetChild(0).gameObject.SetActive(true);

            if (onCheckupEvent != null)
            {
                onCheckupEvent(CHECKUPTYPE.PATI);
            }
        }
    }

    void DisableMe() {
		this.gameObject.SetActive (false);
	}
}
