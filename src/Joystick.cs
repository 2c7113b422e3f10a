using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Axes the on-screen joystick may move on.
/// </summary>
public enum AxisOptions
{
    Both,
    Horizontal,
    Vertical
}

/// <summary>
/// Ways the on-screen joystick can be placed on screen.
/// </summary>
public enum JoystickType
{
    Fixed,
    Floating,
    Dynamic
}
