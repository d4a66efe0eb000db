/*
 * Plain data record pairing a joystick name with its axis and value vectors.
 */
using UnityEngine;

/// <summary>
/// Joystick value.
/// </summary>
public class MovingJoystick {
	public string joystickName;//the joystick name
	public Vector2 joystickAxis;//the joystick axis
	public Vector2 joystickValue;//the joystick value
}
