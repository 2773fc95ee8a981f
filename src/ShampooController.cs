/*
 * Lather that starts transparent and gains 0.1 alpha per shampoo contact; at full opacity, after
 * about ten contacts, it hides the shampoo tool and sets the bath step to 2.
 */
using UnityEngine;

public class ShampooController : MonoBehaviour {

	private SpriteRenderer mySR;

    void Awake()
    {
        mySR = GetComponent<SpriteRenderer>();
    }

    void OnEnable() {
        Color color = mySR.color;
        color.a = 0;
        mySR.color = color;
    }

    // Use this for initialization
    void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	void OnTriggerEnter2D(Collider2D other) {

		if (other.tag == "shampoo") {
			Color color = mySR.color;
			color.a += 0.1f;
			mySR.color = color;

			if (color.a >= 1) {
				other.gameObject.SetActive (false);
				BathHandler.currentBathEvent = 2;
				AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
			}
		} else if (other.tag == "shower") {
			// Shower contacts wash it back by 0.1 each, with no effect on the step.
			Color color = mySR.color;
			color.a -= 0.1f;
			mySR.color = color;

			if (color.a <= 0) {
			}
		}
	}
}
