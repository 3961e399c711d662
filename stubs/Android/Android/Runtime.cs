// Stands in for the Android host: Android.Runtime of Mono.Android (used by the Resource designer files).
using System;

namespace Android.Runtime
{
    public static class ResourceIdManager
    {
        /// <summary>The ids in the designer files are final here; nothing to update.</summary>
        public static void UpdateIdValues()
        {
        }
    }

    [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
    public sealed class GeneratedEnumAttribute : Attribute
    {
    }

    public enum JniHandleOwnership
    {
        DoNotTransfer = 0
    }
}
