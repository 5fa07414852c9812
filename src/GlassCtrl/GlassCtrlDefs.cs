using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using GfxLib;

namespace GlassCtrl
{
    /// <summary>
    /// Numbering starts at one; the following members count up to three.
    /// </summary>
    public enum TDefaultRendering
    {
        DrawAll = 1,
        BorderImageText,
        ImageText
    }

    public enum TOverRendering
    {
        DrawGlow = 1,
        DrawAll,
        DrawAllWithGlow
    }

    /// <summary>
    /// Separate from the MiscCtrl BlinkState with equal values; casting is needed between them.
    /// </summary>
    public enum BlinkState
    {
        Show = 1,
        Hide
    }

    /// <summary>
    /// Position du texte et de l'image dans le contrôle : trois lignes de trois colonnes.
    /// </summary>
    public enum TAlignment
    {
        TopLeft,
        TopCenter,
        TopRight,
        MiddleLeft,
        MiddleCenter,
        MiddleRight,
        BottomLeft,
        BottomCenter,
        BottomRight
    }

    public enum TOrientation
    {
        Vertical,
        Horizontal
    }
}
