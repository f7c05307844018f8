/// <summary>
/// Nine anchor positions, numbered 1 to 9 row by row from the top left, plus None as 0.
/// </summary>
public enum TARGET_ANCHOR
{
    None = 0,
    TopLeft = 1,
    TopCenter = 2,
    TopRight = 3,
    Left = 4,
    Center = 5,
    Right = 6,
    BottomLeft = 7,
    BottomCenter = 8,
    BottomRight = 9,
    
};
