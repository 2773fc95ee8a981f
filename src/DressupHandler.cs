/*
 * Runs the dress-up stage: a bottom tab bar picks one of five item panels, and the side scroll
 * view is pointed at whichever panel is visible. Choosing an item loads its sprite by name from
 * Resources onto the matching slot on the character and shows that slot. Only a glasses choice
 * reveals the next button, which leads to the final stage; each enable clears all slots and
 * returns to the caps panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressupHandler : MonoBehaviour {

    /// <summary>
    /// Scroll view whose content is reassigned whenever the visible panel changes.
    /// </summary>
    public ScrollRect myScrollRect;
	public ScrollRect bottomScroll;
	// Panels
	public RectTransform capsPanel;
	public RectTransform dressPanel;
	public RectTransform shoesPanel;
	public RectTransform toysPanel;
	public RectTransform glassesPanel;

	// Forms
	public GameObject Dressup;
    public GameObject Final;
	public GameObject FinalUI;

	// Animators
	public Animator nextBtnAnim;

	public SpriteRenderer Cap;
	public SpriteRenderer Dress;
	public SpriteRenderer Shoes;
	public SpriteRenderer Toy;
	public SpriteRenderer Glasses;

	// Use this for initialization
	void OnEnable () {
		nextBtnAnim.gameObject.SetActive (false);
		Final.SetActive (false);
		Dressup.SetActive (true);

		// All five slots start hidden so a new round shows none of the previous choices.
		Cap.gameObject.SetActive (false);
		Dress.gameObject.SetActive (false);
		Shoes.gameObject.SetActive (false);
		Toy.gameObject.SetActive (false);
		Glasses.gameObject.SetActive (false);

		capsPanel.gameObject.SetActive(true);
		dressPanel.gameObject.SetActive(false);
		shoesPanel.gameObject.SetActive(false);
		toysPanel.gameObject.SetActive(false);
		glassesPanel.gameObject.SetActive(false);

        // Content must match the visible panel, or the scroll view would drag a hidden one.
        myScrollRect.content = capsPanel;
		myScrollRect.verticalNormalizedPosition = 0;
		bottomScroll.horizontalNormalizedPosition = 0;
	}

	void OnDisable() {
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}

	public void OnClickNext () {
		nextBtnAnim.Play ("genericbtn_tap");
		// The delay lets the tap animation play before the stage is switched off.
		this.Invoke("ChangeScene",0.25f);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
	}

	void ChangeScene() {
		this.gameObject.SetActive (false);
		Dressup.SetActive (false);
		Final.SetActive (true);
		FinalUI.SetActive (true);
	}

	public void OnSelectDressupItem(int index) {
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
		// Each case shows exactly one panel and hides the other four, so panels never overlap;
		// other indices leave the current panel in place.
		switch (index) {
		case 1:
			capsPanel.gameObject.SetActive(true);
			dressPanel.gameObject.SetActive(false);
			shoesPanel.gameObject.SetActive(false);
			toysPanel.gameObject.SetActive(false);
			glassesPanel.gameObject.SetActive(false);
			myScrollRect.content = capsPanel;
			break;
		case 2:
			capsPanel.gameObject.SetActive(false);
			dressPanel.gameObject.SetActive(true);
			shoesPanel.gameObject.SetActive(false);
			toysPanel.gameObject.SetActive(false);
			glassesPanel.gameObject.SetActive(false);
			myScrollRect.content = dressPanel;
			break;
		case 3:
			capsPanel.gameObject.SetActive(false);
			dressPanel.gameObject.SetActive(false);
			shoesPanel.gameObject.SetActive(true);
			toysPanel.gameObject.SetActive(false);
			glassesPanel.gameObject.SetActive(false);
			myScrollRect.content = shoesPanel;
			break;
		case 4:
			capsPanel.gameObject.SetActive(false);
			dressPanel.gameObject.SetActive(false);
			shoesPanel.gameObject.SetActive(false);
			toysPanel.gameObject.SetActive(true);
			glassesPanel.gameObject.SetActive(false);
			myScrollRect.content = toysPanel;
			break;
		case 5:
			capsPanel.gameObject.SetActive(false);
			dressPanel.gameObject.SetActive(false);
			shoesPanel.gameObject.SetActive(false);
			toysPanel.gameObject.SetActive(false);
			glassesPanel.gameObject.SetActive(true);
			myScrollRect.content = glassesPanel;
			break;
		}
	}

	public void OnSelectCaps(int index) {
		Cap.gameObject.SetActive (true);
		// The path is the prefix plus the index, so index 3 loads screen3/cap3; Resources.Load
		// returns null for a missing asset, leaving the slot with no sprite.
		Cap.sprite = Resources.Load<Sprite> ("screen3/cap" + index);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
	}

	public void OnSelectDress(int index) {
		Dress.gameObject.SetActive (true);
		Dress.sprite = Resources.Load<Sprite> ("screen3/dress" + index);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
	}

	public void OnSelectShoes(int index) {
		Shoes.gameObject.SetActive (true);
		// Prefixes are singular here and below: shoe, toy, glass.
		Shoes.sprite = Resources.Load<Sprite> ("screen3/shoe" + index);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
	}

	public void OnSelectToys(int index) {
		Toy.gameObject.SetActive (true);
		Toy.sprite = Resources.Load<Sprite> ("screen3/toy" + index);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
	}

	public void OnSelectGlasses(int index) {
		Glasses.gameObject.SetActive (true);
		Glasses.sprite = Resources.Load<Sprite> ("screen3/glass" + index);

		// Picking glasses is the only way to reach the next button, whatever else has been chosen.
		nextBtnAnim.gameObject.SetActive (true);
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.COMPLETION);
	}
}
