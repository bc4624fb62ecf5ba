using UnityEngine;

namespace XboxCtrlrInput 
{
	//Enums to assist the intellisense and translate from XInput terms to ours
	public enum XboxAxis
	{
		LeftStickX,
		LeftStickY,
		RightStickX,
		RightStickY,
		LeftTrigger,
		RightTrigger
	};

	public enum XboxDPad
	{
		Up,
		Down,
		Left,
		Right	
	};

	/// <summary>
	/// Implicit values follow declaration order; inserting buttons renumbers every later member.
	/// </summary>
	public enum XboxButton
	{
		A,
		B,
		X,
		Y,
		Start,
		Back,
		LeftStick,
		RightStick,
		LeftBumper,
		RightBumper
	};
}
