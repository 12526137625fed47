//Stand-in for the Unity engine: the gamepads' buttons and axes, as the host sets them
namespace UnityEngine
{
    public static class Input
    {
        //Down for the one frame after the press
        public static bool GetKeyDown(KeyCode key)
        {
            return Engine.keysDown.Contains(key);
        }

        public static float GetAxis(string axisName)
        {
            float value;
            Engine.axes.TryGetValue(axisName, out value);
            return value;
        }
    }

    //Eight buttons a joystick, in order
    public enum KeyCode
    {
        Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button3, Joystick1Button4, Joystick1Button5, Joystick1Button6, Joystick1Button7,
        Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button3, Joystick2Button4, Joystick2Button5, Joystick2Button6, Joystick2Button7,
        Joystick3Button0, Joystick3Button1, Joystick3Button2, Joystick3Button3, Joystick3Button4, Joystick3Button5, Joystick3Button6, Joystick3Button7,
        Joystick4Button0, Joystick4Button1, Joystick4Button2, Joystick4Button3, Joystick4Button4, Joystick4Button5, Joystick4Button6, Joystick4Button7
    }
}
