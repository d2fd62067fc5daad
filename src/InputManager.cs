/*
 * Declares three plain enums: controller buttons, controller slots from Any through Four plus
 * None, and input axes.
 */
using UnityEngine;


public enum ContButton
{
    A,
    B,
    X,
    Y,
    L,
    R,
    Back,
    Home,
    Left_Stick,
    Right_Stick
}


public enum ContEnum
{
    Any,
    One,
    Two,
    Three,
    Four,
    None
}


public enum ContAxis
{
    LeftX,
    LeftY,
    Triggers,
    RightX,
    RightY,
    DPadX,
    DPadY
}
