using UnityEngine;

/// <summary>
/// Used to indicate a particular touch position e.g. Top, Middle, TopLeft, etc.
/// </summary>
public enum TouchPosition
{
    Top = 0,
    Middle = 1,
    Bottom = 2,
    TopLeft = 3,
    TopRight = 4,
    MiddleLeft = 5,
    MiddleRight = 6,
    BottomLeft = 7,
    BottomRight = 8
}

/// <summary>
/// This is a value type, so each copy can be changed without affecting the others.
/// </summary>
internal struct casthit
{
    public string name;
    public int index;
    public float distance;
}
