/*
 * Rumbles an XInput gamepad when a registered player's die event fires, at vibrationStrength on
 * both motors for vibrationDuration seconds.
 */
using UnityEngine;
using System.Collections;
using XInputDotNetPure;

public class VibrationManager : MonoBehaviour {

	public float vibrationStrength = 0.3f;
	public float vibrationDuration = 0.5f;

	void Start () {
	
	}
	
	void Update () {
		
	}

	/// <summary>
	/// Subscribes only when the manager and its die event exist.
	/// </summary>
	public void AddPlayerManager(PlayerManager pm)
	{
		if(pm != null)
		{
			if(pm.DieEvent != null)
			{
				pm.DieEvent.AddListener(VibrateController);
			}
		}
	}

	internal void StopAllVibration()
	{
		// Clears all four XInput controller slots.
		for(int i = 0; i < 4; i++)
		{
			GamePad.SetVibration((PlayerIndex)i, 0, 0);
		}
	}

	public void VibrateController(int ID)
	{
		StartCoroutine(Vibrate(ID));
	}

	IEnumerator Vibrate(int ID)
	{
		// Player IDs start at 1, so ID 1 maps to PlayerIndex 0.
		GamePad.SetVibration((PlayerIndex)(ID - 1), vibrationStrength, vibrationStrength);

		yield return new WaitForSeconds(vibrationDuration);

		GamePad.SetVibration((PlayerIndex)(ID - 1), 0, 0);
	}
}
