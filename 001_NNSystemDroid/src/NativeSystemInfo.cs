namespace NNSystem.Droid
{
    /// <summary>
    /// Declares no members of its own beyond an empty parameterless constructor.
    /// </summary>
    public class NativeSystemInfo : GaltalinFramework.Interfaces.System.INativeSystemInfo
    {
        public NativeSystemInfo()
        {
        }
    }
}
