/*
 * Gives a control's on-screen rectangle: its location is mapped from parent to screen to its
 * form's client space, then offset by aForm's position and border widths.
 */
using System.Windows.Forms;
using System.Drawing;

namespace CommonLib
{
    public class Controls
    {
        public static Rectangle GetScreenBounds(Control aCtrl, Form aForm)
        {
            int Left = aForm.Left + WinForm.GetLeftBorderWidth(aForm) + aCtrl.FindForm().PointToClient(aCtrl.Parent.PointToScreen(aCtrl.Location)).X;
            int Top = aForm.Top + WinForm.GetTopBorderWidth(aForm) + aCtrl.FindForm().PointToClient(aCtrl.Parent.PointToScreen(aCtrl.Location)).Y;
            return new Rectangle(Left, Top, aCtrl.Width, aCtrl.Height);
        }
    }
}
