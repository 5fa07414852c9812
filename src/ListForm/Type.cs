/*
 * Declares a three-valued Type enum whose zero default is None.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ListForm
{
    public enum Type
    {
        None = 0,
        List = 1,
        Selection = 2
    }
}
