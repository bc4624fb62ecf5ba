using UnityEngine;

public class ControllerInput : MonoBehaviour {

    public int ControllerID;
    internal PlayerMotor motor;

	// Use this for initialization
	void Start () {
        // PlayerMotor must be on the same GameObject.
        motor = GetComponent<PlayerMotor>();
	}
	
	// Update is called once per frame
	void Update () {
        // Left stick X for this pad, read fresh every frame.
        motor.UpdatePosition(XboxCtrlrInput.XCI.GetAxis(XboxCtrlrInput.XboxAxis.LeftStickX, ControllerID));
    }
}
