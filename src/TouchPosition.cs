/*
 * Nine screen regions: three rows, each centered, left or right.
 */
using UnityEngine;

public enum  TouchPosition
{
    Top,
    Middle,
    Bottom,
    TopLeft,
    TopRight,
    MiddleLeft,
    MiddleRight,
    BottomLeft,
    BottomRight
}
