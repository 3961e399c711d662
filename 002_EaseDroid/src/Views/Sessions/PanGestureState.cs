/*
 * Lists the phases of a pan gesture, starting from Unknown.
 */
namespace Ease.Droid.Views.Sessions
{
    public enum PanGestureState
    {
        Unknown,
        Began,
        Changed,
        Ended
    }
}
