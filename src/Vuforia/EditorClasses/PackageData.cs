/*
 * Immutable bundle of a package file path and the four strings for the confirmation dialog;
 * UnityPackageImporter passes title, message, ok and cancel to its dialog function in that order.
 */
using UnityEditor;

namespace Vuforia.EditorClasses
{
    class PackageData
    {
        public string PackagePath { get; }
        public string DialogTitle { get; }
        public string DialogMessage { get; }
        public string DialogOk { get; }
        public string DialogCancel { get; }

        public PackageData(string packagePath, string dialogTitle, string dialogMessage, string dialogOk, string dialogCancel)
        {
            PackagePath = packagePath;
            DialogTitle = dialogTitle;
            DialogMessage = dialogMessage;
            DialogOk = dialogOk;
            DialogCancel = dialogCancel;
        }
    }
}
