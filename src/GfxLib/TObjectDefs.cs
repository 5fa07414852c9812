/*
 * Declares text alignment and position enums; alignment starts at 1, while position uses 0 for
 * None.
 */
namespace GfxLib
{
    public enum TTextAligment
    {
        Left = 1,
        Center = 2,
        Right = 3
    }

    public enum TPosition
    {
        None    = 0,
        Left    = 1,
        Top     = 2,
        Right   = 3,
        Bottom  = 4,
        All     = 5
        
    }

}
