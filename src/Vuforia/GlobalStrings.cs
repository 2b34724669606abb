/*
 * Holds a shared warning text as a compile-time constant.
 */
namespace Vuforia {
    internal class GlobalStrings {
        internal const string DIGITAL_EYEWEAR_MT_WARNING_MESSAGE = "Model Targets are not supported by Digital Eyewear.";
    }
}
