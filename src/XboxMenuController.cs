/*
 * Moves UI button selection with a controller's left stick and submits the selected button on A,
 * polling one plugged-in controller per frame. Once a move happens, a flag blocks further moves
 * until the stick returns to centre or a repeating timer clears it.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using XboxCtrlrInput;


public class XboxMenuController : MonoBehaviour {
	public Button firstSelection;
	public Button currentSelection;
	private EventSystem eventSystem;

	int PlayerID = 0;
	public int controllerPolFrequency = 5;
	bool canCheckAxis = true;

	// Use this for initialization
	void Start () {
		if (firstSelection == null)
			firstSelection = FindObjectOfType<Button> ();
		currentSelection = firstSelection;
		currentSelection.Select ();
		// Clears the move block every 1/controllerPolFrequency seconds, so with 5 a held stick
		// steps once per 0.2 s.
		InvokeRepeating ("SetCanCheckAxis", 0, 1f / controllerPolFrequency);
		eventSystem = FindObjectOfType<EventSystem> ();
	}
	
	// Update is called once per frame
	void Update () {
		if (XCI.GetNumPluggedCtrlrs () == 0)
			return;

		// jump to next controller
		PlayerID %= XCI.GetNumPluggedCtrlrs ();
		PlayerID++;


		if (XCI.GetAxis (XboxAxis.LeftStickY, PlayerID) > 0.1f) {
			if (canCheckAxis) {
				Button nextSelectable = currentSelection.FindSelectableOnUp () as Button;
				if (nextSelectable != null) {
					// Set only when a move actually happens.
					canCheckAxis = false;
					nextSelectable.Select ();
					currentSelection = nextSelectable;
				}
			}
		} 
		else if (XCI.GetAxis (XboxAxis.LeftStickY, PlayerID) < -0.1f) {
			if (canCheckAxis) {
				Button nextSelectable = currentSelection.FindSelectableOnDown () as Button;
				if (nextSelectable != null) {
					canCheckAxis = false;
					nextSelectable.Select ();
					currentSelection = nextSelectable;
				}
			}
		} 

		else if (XCI.GetAxis (XboxAxis.LeftStickY, PlayerID) > -0.1f && XCI.GetAxis (XboxAxis.LeftStickY, PlayerID) < 0.1f) {
			// A centred stick re-enables movement at once, without waiting for the timer.
			canCheckAxis = true;
		}


		if (XCI.GetButtonDown (XboxButton.A, PlayerID) && currentSelection.IsInteractable()) {
			currentSelection.OnSubmit (new BaseEventData (eventSystem));
		}

		if (XCI.GetButtonDown (XboxButton.Back, PlayerID)) {
			
		}

		if (XCI.GetButtonDown (XboxButton.Start, PlayerID)) {
			
		}
    }

	void SetCanCheckAxis() {
		canCheckAxis = true;
	}

	void OnDestroy() { 
	}
}
