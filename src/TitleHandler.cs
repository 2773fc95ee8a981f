/*
 * Title screen: enabling it shows a Chartboost interstitial and logs a Title Scene event; Play
 * switches to the checkup stage once the button animation has had 0.25 seconds.
 */
using UnityEngine;

public class TitleHandler : MonoBehaviour {

	public GameObject Title;
	public GameObject Checkup;
	public GameObject CheckupUI;

	// Animators
	public Animator playBtnAnim;

	void OnEnable() {
		AdsManager.getInstance.ShowChartboostInterstitial ();

		AdsManager.getInstance.LogCustomEvent ("Title Scene", 1f);
	}

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClickPlay () {
		playBtnAnim.Play ("genericbtn_tap");
		this.Invoke("ChangeScene",0.25f);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
	}

	void ChangeScene() {
		this.gameObject.SetActive (false);
		Title.SetActive (false);
		Checkup.SetActive (true);
		CheckupUI.SetActive (true);
	}
}
