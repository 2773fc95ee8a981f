/*
 * Runs the checkup stage: six tools are offered one at a time, and a tap only shows the tool whose
 * step is current. ThornController targets report each finished action through a static event,
 * which this handler counts per task; when a task's count is reached its tool is hidden and the
 * step moves on. Finishing the last task reveals the next button, which leads to the bath stage.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Sound identifiers shared by every stage and passed to AudioManager.PlayEffect.
/// </summary>
public enum SOUNDEFFECT {
	UITAP,
    KILL,	// BUG
    REMOVE,	// THORN
    SIDEBAROUT,
    COMPLETION,
    SWAB,
    XRAY,
    SANTAHAPPY,
    CUTTING,
    SCISSORMOVING,
    SQASHING
}

public class CheckupHandler : MonoBehaviour {

    public ThornController[] allItems;
    public ScrollRect myScrollRect;
	// Forms
	public GameObject Checkup;
	public GameObject BathUI;
	public GameObject Bath;

	// Animators
	public Animator nextBtnAnim;

	// Scene Items
	public GameObject Item1;
	public GameObject Item2;
	public GameObject Item3;
	public GameObject Item4;
	public GameObject Item5;
	public GameObject Item6;

	/// <summary>
	/// The step and per-task counters all start at 1, so a threshold of 5 means four completed
	/// targets of that kind.
	/// </summary>
	int currentCheckUpEvent = 1;
	int currentThornEvent = 1;
	int currentLeafEvent = 1;
	int currentBugEvent = 1;
	int currentPiodineEvent = 1;
	int currentPatiEvent = 1;

	// Use this for initialization
	void OnEnable () {
		// Reset Values
		nextBtnAnim.gameObject.SetActive (false);
		currentCheckUpEvent = 1;
		currentThornEvent = 1;
		currentLeafEvent = 1;
		currentBugEvent = 1;
		currentPiodineEvent = 1;
		currentPatiEvent = 1;

		Item1.SetActive (false);
		Item2.SetActive (false);
		Item3.SetActive (false);
		Item4.SetActive (false);
		Item5.SetActive (false);
		Item6.SetActive (false);

		// Subscribed here and removed in OnDisable, so re-enabling the stage never leaves two
		// subscriptions and a hidden handler never counts events.
		ThornController.onCheckupEvent += OnCompleteCheckUpEvent;
        
        myScrollRect.horizontalNormalizedPosition = 0;

        // Re-enabling every target runs ThornController.OnEnable, which clears its done flag and
        // hides its child for a fresh round.
        foreach (ThornController i in allItems)
        {
            i.gameObject.SetActive(true);
        }
	} 

	void OnDisable() {
		ThornController.onCheckupEvent -= OnCompleteCheckUpEvent;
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
		Checkup.SetActive (false);
		Bath.SetActive (true);
		BathUI.SetActive (true);
	}

	public void OnSelectCheckupItem(int index) {
		// The tap sound plays even when the choice is ignored; indices outside 1 to 6 do nothing
		// else.
		AudioManager.getInstance.PlayEffect (SOUNDEFFECT.UITAP);
		switch (index) {
		case 1:
			if (currentCheckUpEvent == 1) {
				Item1.SetActive (true);
			}
			break;
		case 2:
			if (currentCheckUpEvent == 2) {
				Item2.SetActive (true);
			}
			break;
		case 3:
			if (currentCheckUpEvent == 3) {
				Item3.SetActive (true);
			}
			break;
		case 4:
			if (currentCheckUpEvent == 4) {
				Item4.SetActive (true);
			}
			break;
		case 5:
			if (currentCheckUpEvent == 5) {
				Item5.SetActive (true);
			}
			break;
		case 6:
			if (currentCheckUpEvent == 6) {
				Item6.SetActive (true);
			}
			break;
		}
	}

	/// <summary>
	/// Tasks run in a fixed order: thorns, bugs, injection, disinfecting, leaves, bandage; each
	/// finished task advances the step.
	/// </summary>
	void OnCompleteCheckUpEvent(CHECKUPTYPE myType) {
		switch (myType) {
		case CHECKUPTYPE.THORN:
			// Counters advance on their own events whatever the current step, and each completed
			// task raises the step by one.
			currentThornEvent++;
			AudioManager.getInstance.PlayEffect (SOUNDEFFECT.REMOVE);
			if (currentThornEvent >= 5) {
				Item1.SetActive (false);
				currentCheckUpEvent++;
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            }
            break;
		case CHECKUPTYPE.LEAF:
			currentLeafEvent++;
			AudioManager.getInstance.PlayEffect (SOUNDEFFECT.REMOVE);
			if (currentLeafEvent >= 5) {
				Item5.SetActive (false);
				currentCheckUpEvent++;
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            }
            break;
		case CHECKUPTYPE.BUG:
			currentBugEvent++;
			AudioManager.getInstance.PlayEffect (SOUNDEFFECT.KILL);
			if (currentBugEvent >= 5) {
				Item2.SetActive (false);
				currentCheckUpEvent++;
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            }
            break;
		// A single injection completes its task, with no counter.
		case CHECKUPTYPE.INJECTION:
			Item3.SetActive (false);
			currentCheckUpEvent++;
            AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            break;
		case CHECKUPTYPE.PIODINE:
			currentPiodineEvent++;
			AudioManager.getInstance.PlayEffect (SOUNDEFFECT.REMOVE);
			if (currentPiodineEvent >= 5) {
				Item4.SetActive (false);
				currentCheckUpEvent++;
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            }
            break;
		// PATI events come from a pati contact on a piodine target already marked done; the fourth
		// one ends the stage and shows the next button.
		case CHECKUPTYPE.PATI:
			currentPatiEvent++;
			AudioManager.getInstance.PlayEffect (SOUNDEFFECT.REMOVE);
			if (currentPatiEvent >= 5) {
				Item6.SetActive (false);
				currentCheckUpEvent++;
				nextBtnAnim.gameObject.SetActive (true);
                AudioManager.getInstance.PlayEffect(SOUNDEFFECT.COMPLETION);
            }
            break;
        }
    }
}
