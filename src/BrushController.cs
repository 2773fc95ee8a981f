/*
 * Tracks a coat on the character that the shower builds up and the brush, towel and dryer wear
 * down, each finishing tool advancing the bath step.
 */
using UnityEngine;

public class BrushController : MonoBehaviour {

	private SpriteRenderer mySR;

	void Awake() {
		mySR = GetComponent<SpriteRenderer> ();
	}

	void OnEnable() {
		// Starts transparent each time the object is enabled, so the shower must build it up
		// again.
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

		if (other.tag == "shower") {
			Color color = mySR.color;
			// Each shower contact adds 0.2, so five contacts reach full opacity, where it stays.
			color.a = Mathf.Min (color.a + 0.2f, 1);
			mySR.color = color;

			if (color.a >= 1) {
			}
		} else if (other.tag == "brush") {
			Color color = mySR.color;
			color.a -= 0.05f;
			mySR.color = color;

			// Thresholds fall from 0.8 to 0.5 to 0 at 0.05 per contact, so from full opacity the
			// brush needs about four contacts, the towel about six more and the dryer about ten
			// more.
			if (color.a <= 0.8f) {
				other.gameObject.SetActive (false);
			    AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
				BathHandler.currentBathEvent = 4;
			}
		} else if (other.tag == "towel") {
			Color color = mySR.color;
			color.a -= 0.05f;
			mySR.color = color;

			if (color.a <= 0.5f) {
				other.gameObject.SetActive (false);
			    AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
				BathHandler.currentBathEvent = 5;
			}
		} else if (other.tag == "dryer") {
			Color color = mySR.color;
			color.a -= 0.05f;
			mySR.color = color;

			if (color.a <= 0) {
				other.gameObject.SetActive (false);
			    AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
				BathHandler.currentBathEvent = 6;
			}
		}
	}
}
