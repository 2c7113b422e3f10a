/*
 * Joystick with no overrides, so all its behaviour comes from the Joystick base class.
 */
using UnityEngine;

public class FixedJoystick : Joystick
{
}
