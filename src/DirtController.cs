/*
 * A dirt layer that starts fully opaque and fades 0.1 per shower contact; at zero, after about ten
 * contacts, it hides the shower tool and sets the bath step to 3.
 */
using UnityEngine;

public class DirtController : MonoBehaviour {

	private SpriteRenderer mySR;

	void Awake() {
		mySR = GetComponent<SpriteRenderer> ();
	}

	void OnEnable() {
		Color color = mySR.color;
		color.a = 1;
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
			color.a -= 0.1f;
			mySR.color = color;

			if (color.a <= 0) {
				other.gameObject.SetActive (false);
			    AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
				BathHandler.currentBathEvent = 3;
			}
		}
	}
}
