/*
 * Static helpers for Windows Forms layout: centering and sizing forms, measuring frame borders,
 * placing context menus from a mouse click, pulling rectangles into the primary working area and
 * computing a control's visible part. ShowMenu and MenuTopButtonPosition use the border helpers to
 * turn client coordinates into screen coordinates. Nested classes hold Visible/Enabled pairs for
 * property grids, a copy of the Run-key autostart logic and ListBox text-file save and load.
 * MainColor, Caption and Style are static, so one value is shared application-wide.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Specialized;
using System.ComponentModel;
using Microsoft.Win32;


namespace CommonLib
{
    // Gere l'application du strip à un formulaire
    public class WinForm
    {

        /// <summary>
        /// Pair of flags that both default to true; ExpandableObjectConverter lets a property grid
        /// show Visible and Enabled as expandable sub-properties.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ControlState
        {
            [Description("Visibilité")]
            private bool _Visible = true;
            public bool Visible
            {
                get { return _Visible; }
                set { _Visible = value; }
            }

            [Description("Activité")]
            private bool _Enabled = true;
            public bool Enabled
            {
                get { return _Enabled; }
                set { _Enabled = value; }
            }

            public ControlState()
            {
                Visible = true;
                Enabled = true;
            }

            /// <summary>
            /// The parameters shadow the private fields of the same name, so each value is assigned
            /// through its property.
            /// </summary>
            public ControlState(bool _Visible, bool _Enabled)
            {
                Visible = _Visible;
                Enabled = _Enabled;
            }
        };

        /// <summary>
        /// Same two flags and defaults as ControlState, but with only the implicit parameterless
        /// constructor.
        /// </summary>
        [Serializable]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public class ControlState_
        {
            [Description("Visibilité")]
            private bool _Visible = true;
            public bool Visible
            {
                get { return _Visible; }
                set { _Visible = value; }
            }

            [Description("Activité")]
            private bool _Enabled = true;
            public bool Enabled
            {
                get { return _Enabled; }
                set { _Enabled = value; }
            }
        }

       
        public static Color MainColor = Color.White;
        public static string Caption = "";
        public static TStyle Style = TStyle.Default;
        public static void SetFormStyle_(Form AForm, TStyle AStyle)
        {
            StringCollection tControlsName = new StringCollection();
        }

        /// <summary>
        /// Centers on the full primary screen bounds, taskbar included: a 400x300 form on 1920x1080
        /// gets (760, 390); a form larger than the screen gets negative coordinates.
        /// </summary>
        public static Point GetCenterFormInScreenLocation(Form aForm)
        {
            return new Point((Screen.PrimaryScreen.Bounds.Width - aForm.Width) / 2, (Screen.PrimaryScreen.Bounds.Height - aForm.Height) / 2);
        }

        /// <summary>
        /// Walks the control tree depth-first, appending names of controls whose exact runtime type
        /// equals AType (subclasses do not match), or every name when AType is null; the collection
        /// is not cleared first.
        /// </summary>
        public static void GetControlsList(Control.ControlCollection AControls, Type AType, ref StringCollection AControlsName)
        {
            Control.ControlCollection tControlCollection;
            tControlCollection = AControls;
            foreach (Control tControl in tControlCollection)
            {
                if (tControl.GetType() == AType || AType == null)
                    AControlsName.Add(tControl.Name.ToString());
                if (tControl.Controls.Count > 0)
                    GetControlsList(tControl.Controls, AType, ref AControlsName);
            }
        }

        // retourne la taille de la bordure de gauche sans le titre
        public static int GetLeftBorderWidth(Form AForm)
        {
            // The horizontal frame is split evenly between left and right: Width 816 and
            // ClientSize.Width 800 give 8.
            return (AForm.Width - AForm.ClientSize.Width) / 2;
        }


        // retourne la taille de la bordure supérieure avec le titre
        public static int GetTopBorderWidth(Form AForm)
        {
            // Total vertical frame minus one side border gives title bar plus top border: Height
            // 639, ClientSize.Height 600 and side border 8 give 31.
            return (AForm.Height - AForm.ClientSize.Height) - (AForm.Width - AForm.ClientSize.Width) / 2;
        }

        // retourne la taille de la borudre du bas
        public static int GetBottomBorderWidth(Form AForm)
        {
            // The bottom border is taken to equal the side border computed the same way as
            // GetLeftBorderWidth.
            return (AForm.Width - AForm.ClientSize.Width) / 2;
        }


        // Affiche un menu
        public static void ShowMenu(int AX, int AY, Form AForm, ContextMenuStrip AMenu, MouseEventArgs AMouseEventArgs, int ABaseX, int ABaseY)
        {
            int lX, lY;

            // Adds form position and frame widths to ABaseX/ABaseY, subtracts the mouse position
            // and adds the AX/AY offset: Left 100, ABaseX 50, mouse X 10, border 8, AX 0 give 148.
            lX = AForm.Left + ABaseX - AMouseEventArgs.X + GetLeftBorderWidth(AForm) + AX;
            lY = AForm.Top + ABaseY - AMouseEventArgs.Y + GetTopBorderWidth(AForm) + AY;

            AMenu.Show(lX, lY);
            // A menu still reported at (0,0) after Show is hidden and shown once more at the same
            // point.
            if (AMenu.Left == 0 && AMenu.Top == 0)
            {
                AMenu.Hide();
                AMenu.Show(lX, lY);
            }
        }


        /* endroit où est présent la souris au moment ou on affiche
         * le menu
         *                    TITRE
         * ___________________________________
         * |                                 |
         * |-----------------X  POSITION     |
         * |///////////////// la souris       |
         * |MENU                             |
         * |---------------------------------|
         * ```````````````````````````
         */
        // positionne le menu un par dessus l'autre
        public static void MenuTopButtonPosition(Form AForm, ContextMenuStrip AMenu, MouseEventArgs AMouseEventArgs, int ABaseY)
        {
            // Only visible items count, so hidden entries do not push the menu higher.
            int lHeight = 0;
            for (int Idx = 0; Idx < AMenu.Items.Count; Idx++)
            {
                if (AMenu.Items[Idx].Visible)
                    lHeight += AMenu.Items[Idx].Height;
            }

            // Raises the menu by its visible item height plus 5 pixels, so its bottom sits just
            // above the point computed like ShowMenu's Y without AY.
            AMenu.Top = AForm.Top + ABaseY - AMouseEventArgs.Y + GetTopBorderWidth(AForm) - lHeight - 5;
        }


        public static int MenuHeight(ContextMenuStrip _ContextMenu)
        {
            // Starts with 5 pixels and adds every item's height, visible or not, unlike the sum in
            // MenuTopButtonPosition.
            int lHeight = 5;
            for (int Idx = 0; Idx < _ContextMenu.Items.Count; Idx++)
            {
                lHeight += _ContextMenu.Items[Idx].Height;
            }
            return lHeight;
        }



        /// <summary>
        /// Only the right and bottom edges are pulled back inside the primary working area: X 1800,
        /// width 300, area width 1920 give X 1620; left and top are never adjusted.
        /// </summary>
        public static Point ReplaceInWorkingArea(Point aLocation, Size aSize)
        {
            // hor
            int lX = aLocation.X;
            if (lX + aSize.Width > Screen.PrimaryScreen.WorkingArea.Width)
                lX = Screen.PrimaryScreen.WorkingArea.Width - aSize.Width;

            // ver
            int lY = aLocation.Y;
            if (lY + aSize.Height > Screen.PrimaryScreen.WorkingArea.Height)
                lY = Screen.PrimaryScreen.WorkingArea.Height - aSize.Height;

            return new Point(lX, lY);
        }

        // fenètre maximisé sur petit écran
        public static void WindowStateForNetBookDisplayFormat(Form AForm)
        {
            // Working areas at most 770 pixels tall get a maximized form; taller ones keep the
            // size but lose the maximize button.
            if (SystemMisc.IsNetBookDisplayFormat())
            {
                AForm.WindowState = FormWindowState.Maximized;
            }
            else
                AForm.MaximizeBox = false;
        }


        public static void MainFormPosition(Form AForm, bool AMainFormMaximized, int AMainFormWidth, int AMainFormHeight)
        {
            if (AMainFormMaximized)
            {
                AForm.WindowState = FormWindowState.Maximized;
            }
            else
            {
                int tPrimaryScreenHeight;
                int tPrimaryScreenWidth;

                // The saved size is used when either dimension reaches the minimum and both fit on
                // the primary screen; otherwise the form keeps its current size.
                if (AMainFormHeight >= AForm.MinimumSize.Height || AMainFormWidth >= AForm.MinimumSize.Width)
                {
                    tPrimaryScreenHeight = Screen.PrimaryScreen.Bounds.Height;
                    tPrimaryScreenWidth = Screen.PrimaryScreen.Bounds.Width;
                    if (AMainFormHeight <= tPrimaryScreenHeight && AMainFormWidth <= tPrimaryScreenWidth)
                    {
                        // Position moves by half the size change before resizing, keeping the old
                        // center: height 600 to 500 moves Top down 50.
                        AForm.Top = AForm.Top + (AForm.Height - AMainFormHeight) / 2;
                        AForm.Left = AForm.Left + (AForm.Width - AMainFormWidth) / 2;
                        AForm.Height = AMainFormHeight;
                        AForm.Width = AMainFormWidth;
                    }
                }
            }
        }


        // Permet de retourner la partie visible d'un control, gere le dépassement à l'exterieur d'un composant parent
        public static Rectangle GetVisibleRectangle(Control child)
        {
            Control tOriginal = child;
            // Starts from the control's own client area in screen coordinates.
            Rectangle visibleRectangle = child.RectangleToScreen(child.ClientRectangle);

            // Intersects with each ancestor's client area up to the top-level control, trimming
            // parts that overflow a container; no overlap yields Rectangle.Empty.
            for (; child != null; child = child.Parent)
            {
                visibleRectangle = Rectangle.Intersect(visibleRectangle, child.RectangleToScreen(child.ClientRectangle));
            }

            // The result is in the parent's client coordinates when there is a parent, otherwise
            // in screen coordinates.
            if (tOriginal.Parent != null)
                visibleRectangle = tOriginal.Parent.RectangleToClient(visibleRectangle);
            return visibleRectangle;
        }


        //---------------
        // classes
        //---------------
        // windows
        public class RunOnStart
        {
            // demarrage de l'application
            public static void Enable(string aAppName)
            {
                if (!Enabled(aAppName))
                {
                    // Same logic as CommonLib.RunOnStart: the executable path is written only when
                    // no non-empty value exists under aAppName.
                    RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    tReg.SetValue(aAppName, Application.ExecutablePath);
                    tReg.Close();
                    tReg = null;
                }
            }
            // application non lancé au demarrage
            public static void Disable(string aAppName)
            {
                if (Enabled(aAppName))
                {
                    // Deletes the value only when Enabled found a non-empty entry for aAppName.
                    RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                    tReg.DeleteValue(aAppName);
                    tReg.Close();
                    tReg = null;
                }
            }
            // application au démarrage ?
            public static bool Enabled(string aAppName)
            {
                bool tStart = false;
                RegistryKey tReg = Registry.CurrentUser.OpenSubKey("SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Run", true);
                // A missing value returns the default "", so only a non-empty entry counts as
                // enabled.
                if (tReg.GetValue(aAppName, "").ToString() != "")
                    tStart = true;
                tReg.Close();
                tReg = null;
                return tStart;
            }
        }

        // datagridview
        public class DataGridView
        {
        }

        public class ListBox
        {
            public static void SaveToFile(System.Windows.Forms.ListBox.ObjectCollection AItems, string AFileName)
            {

                // StreamWriter creates or overwrites the file; each item is written as its
                // ToString text on its own line.
                using (System.IO.StreamWriter file = new System.IO.StreamWriter(AFileName))
                {
                    for (int i = 0; i <= AItems.Count - 1; i++)
                    {
                        file.WriteLine(AItems[i]);
                    }
                }
            }

            public static void LoadFromFile(System.Windows.Forms.ListBox.ObjectCollection AItems, string AFileName)
            {
                // A missing file leaves the list untouched; otherwise the list is cleared first
                // and every line, empty ones included, becomes a string item.
                if (System.IO.File.Exists(AFileName))
                {
                    AItems.Clear();
                    using (System.IO.StreamReader file = new System.IO.StreamReader(AFileName))
                    {
                        string line;
                        while ((line = file.ReadLine()) != null)
                        {
                            AItems.Add(line);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Explicit values 0 to 5; the static Style field starts at Default.
        /// </summary>
        public enum TStyle
        {
            Default = 0,
            Black = 1,
            LightBlack = 2,
            LightGray = 3,
            LightBlue = 4,
            DarkBlue = 5
        }

    }
}
