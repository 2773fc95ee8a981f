/*
 * Final screen: enabling it shows an AdMob interstitial, Home returns to the title after the
 * button animation, and Share asks AdsManager to share a screenshot.
 */
using UnityEngine;

public class FinalHandler : MonoBehaviour {

	// Forms
	public GameObject Dressup;
	public GameObject Final;
	public GameObject Title;
	public GameObject TitleUI;

	// Animators
	public Animator homeBtnAnim;
	public Animator shareBtnAnim;

	// Use this for initialization
	void OnEnable () {
		AdsManager.getInstance.ShowAdmobInterstitial ();
	}

	void OnDisable() {
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClickHome () {
		homeBtnAnim.Play ("genericbtn_tap");
		this.Invoke("ChangeScene",0.25f);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
	}

	void ChangeScene() {
		// Dressup is switched off here along with the final stage, so only the title remains
		// active.
		this.gameObject.SetActive (false);
		Dressup.SetActive (false);
		Final.SetActive (false);
		Title.SetActive (true);
		TitleUI.SetActive (true);
	}

	public void OnClickShare() {
		shareBtnAnim.Play ("genericbtn_tap");

		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
		AdsManager.getInstance.ShareScreenshot ();
	}
}
