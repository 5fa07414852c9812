/*
 * Declares a two-valued BlinkState enum numbered from 1, not 0.
 */
namespace MiscCtrl
{
    public enum BlinkState
    {
        Show = 1,
        Hide = 2
    }
}
