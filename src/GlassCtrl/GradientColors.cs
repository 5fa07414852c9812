/*
 * Declares control state and style enums, each numbered from 0.
 */
namespace GlassCtrl
{
    public enum TState
    {
        Default = 0,
        Over = 1,
        Press = 2
    }

    public enum TStyle
    {
        Vista = 0,
        Aqua
    }
}
