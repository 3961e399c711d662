/*
 * Android implementation of INativeSystemInfo, declaring only an empty public constructor.
 */
namespace NNSystem.Droid
{
    public class NativeSystemInfo : SynaptikonFramework.Interfaces.System.INativeSystemInfo
    {
        public NativeSystemInfo()
        {
        }
    }
}
