/*
 * Maps the Action and Cancel key types to joystick buttons 0 and 1, and reports whether any
 * joystick is connected. Initialize must run before GetKeyDown, because the lookup table is null
 * until it does. HasJoystick skips empty names, so a pad that was disconnected does not count.
 */
using System.Collections.Generic;
using UnityEngine;

public enum keyType
{
    Action,
    Cancel,
}

public class InputController
{
    static Dictionary<keyType, KeyCode> joystickButtons;

    public static void Initialize()
    {
        joystickButtons = new Dictionary<keyType, KeyCode>
        {
            { keyType.Action, KeyCode.JoystickButton0 },
            { keyType.Cancel, KeyCode.JoystickButton1 },
        };
    }

    /// <summary>
    /// A disconnected joystick keeps its place in the list with an empty name.
    /// </summary>
    public static bool HasJoystick()
    {
        foreach (string joystick in Input.GetJoystickNames())
        {
            if (!string.IsNullOrEmpty(joystick))
            {
                // The first non-empty name is enough.
                return true;
            }
        }
        return false;
    }

    public static bool GetKeyDown(keyType key)
    {
        // Only the joystick button is checked here; a key type missing from the table throws.
        return Input.GetKeyDown(joystickButtons[key]);
    }
}
