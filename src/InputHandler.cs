/*
 * Declares names for mouse buttons and gamepad inputs; the enums only label inputs and read no
 * device state.
 */
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;

namespace XmasDelivery
{
    public enum MouseButtons
    {
        LeftButton, 
        MiddleButton, 
        RightButton, 
        XButton1, 
        XButton2
    }

    /// <summary>
    /// Stick and trigger entries are listed alongside the face, shoulder and direction-pad buttons.
    /// </summary>
    public enum PadButtons
    {
        A, 
        B, 
        X, 
        Y, 
        Start, 
        Select, 
        DPadUp, 
        DPadDown, 
        DPadLeft, 
        DPadRight, 
        LeftStickClick, 
        RightStickClick, 
        LB,
        RB,
        LeftTrigger, 
        RightTrigger, 
        BigButton,
        LeftStick,
        RightStick,
        LeftStickDigUp,
        LeftStickDigDown,
        LeftStickDigLeft,
        LeftStickDigRight,
        RightStickDigUp,
        RightStickDigDown,
        RightStickDigLeft,
        RightStickDigRight,
        LeftTriggerDig,
        RightTriggerDig
    };
}
