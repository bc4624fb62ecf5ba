/*
 * Dims the three input icons on a player select screen and swaps their sprites between add and
 * remove versions, indexing every array by the integer value of an InputType, so InputType values
 * must fall within 0 to 2.
 */
using UnityEngine;
using UnityEngine.UI;
using Settings;

public class PlayerSelectScreenManager : MonoBehaviour {

	private float disabledAlpha = 0.2f;
	private float enabledAlpha = 1f;

	public Image[] inputImages = new Image[3];
	public Sprite[] addInputSprite = new Sprite[3];
	public Sprite[] removeInputSprite = new Sprite[3];

	void Start () {
	
	}
	
	void Update () {
	
	}

	/// <summary>
	/// Dims all three icons first, then restores full alpha and the remove sprite for the chosen
	/// type alone, so one icon shows as active.
	/// </summary>
	public void SetInputActive(InputType type)
	{
		for(int i = 0; i < 3; i++)
		{
			Color c = inputImages[i].color;
				c.a = disabledAlpha;
			inputImages[i].color = c;
		}	

		Color color = inputImages[(int)type].color;
			color.a = enabledAlpha;
		inputImages[(int)type].color = color;

		inputImages[(int)type].sprite = removeInputSprite[(int)type];
	}

	public void SetInputDisabled(InputType type)
	{
		for(int i = 0; i < 3; i++)
		{
			Color c = inputImages[i].color;
				c.a = disabledAlpha;
			inputImages[i].color = c;
			inputImages[i].sprite = addInputSprite[i];

		}

		inputImages[(int)type].sprite = addInputSprite[(int)type];
	}
}
