/*
 * Drives the bath stage: five tools are offered in order, and the tool for step N appears only
 * while the shared step counter equals N. The sprite controllers on the character raise that
 * counter as each tool finishes, and Update reveals the next button once it reaches 6. Next then
 * hands off to the dress-up stage after the button animation.
 */
using UnityEngine;
using UnityEngine.UI;

public enum BATH {
	SHOWER,
	SHAMPOO,
	BRUSH,
	TOWEL,
	DRYER
}

public class BathHandler : MonoBehaviour {

    public ScrollRect myScrollRect;
	/// <summary>
	/// Static so the sprite controllers can write it; they set fixed values rather than
	/// incrementing: shampoo done 2, dirt done 3, brush 4, towel 5, dryer 6.
	/// </summary>
	public static int currentBathEvent = 1;
	public GameObject Bath;
	public GameObject Dressup;
	public GameObject DressupUI;

	// Animators
	public Animator nextBtnAnim;

	public GameObject Item1;
	public GameObject Item2;
	public GameObject Item3;
	public GameObject Item4;
	public GameObject Item5;

	// Use this for initialization
	void OnEnable () {
		nextBtnAnim.gameObject.SetActive (false);

		Item1.SetActive (false);
		Item2.SetActive (false);
		Item3.SetActive (false);
		Item4.SetActive (false);
		Item5.SetActive (false);

		currentBathEvent = 1;

		myScrollRect.horizontalNormalizedPosition = 0;

		AdsManager.getInstance.ShowAdmobInterstitial ();
	}

	void OnDisable() {
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        // Polled every frame because the counter is changed from other components with no
        // callback.
        if (currentBathEvent >= 6)
        {
            nextBtnAnim.gameObject.SetActive(true);
        }
	}

	public void OnClickNext () {
		nextBtnAnim.Play ("genericbtn_tap");
		this.Invoke("ChangeScene",0.25f);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
	}

	void ChangeScene() {
		this.gameObject.SetActive (false);
		Bath.SetActive (false);
		Dressup.SetActive (true);
		DressupUI.SetActive (true);
	}

	public void OnSelectBathItem(int index) {
		switch (index) {
		case 1:
			if (currentBathEvent == 1) {
				Item1.SetActive (true);
			}
			break;
		case 2:
			if (currentBathEvent == 2) {
				Item2.SetActive (true);
			}
			break;
		case 3:
			if (currentBathEvent == 3) {
				Item3.SetActive (true);
			}
			break;
		case 4:
			if (currentBathEvent == 4) {
				Item4.SetActive (true);
			}
			break;
		case 5:
			if (currentBathEvent == 5) {
				Item5.SetActive (true);
			}
			break;
		}
	}

	void OnCompleteCheckUpEvent(BATH myType) {
		switch (myType) {
		case BATH.SHAMPOO :
			currentBathEvent++;
			break;
		case BATH.SHOWER :
			currentBathEvent++;
			break;
		case BATH.BRUSH :
			break;
		case BATH.TOWEL :
			break;
		case BATH.DRYER :
			break;
		}
	}
}
