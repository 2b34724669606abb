/*
 * Turns the editor's three static package-import events into one OnComplete event carrying a
 * success flag and an error message. Completion gives (true, ""), failure gives (false, message)
 * and cancellation gives (false, ""). Subscription starts in the constructor and lasts until
 * Dispose.
 */
using System;
using UnityEditor;


namespace Vuforia.EditorClasses
{
    class PackageImportObserver : IPackageImportObserver, IDisposable
    {
        public event Action<bool, string> OnComplete;

        public PackageImportObserver()
        {
            Subscribe();
        }

        /// <summary>
        /// The package name is ignored, so any package import in the editor raises OnComplete, not
        /// only one started by this program.
        /// </summary>
        void OnImportComplete(string packagename)
        {
            OnComplete?.Invoke(true, string.Empty);
        }

        void OnImportFailed(string packagename, string errormessage)
        {
            OnComplete?.Invoke(false, errormessage);
        }

        void OnImportCancelled(string packagename)
        {
            OnComplete?.Invoke(false, string.Empty);
        }

        void Subscribe()
        {
            AssetDatabase.importPackageCompleted += OnImportComplete;
            AssetDatabase.importPackageFailed += OnImportFailed;
            AssetDatabase.importPackageCancelled += OnImportCancelled;
        }

        void Unsubscribe()
        {
            AssetDatabase.importPackageCompleted -= OnImportComplete;
            AssetDatabase.importPackageFailed -= OnImportFailed;
            AssetDatabase.importPackageCancelled -= OnImportCancelled;
        }

        public void Dispose()
        {
            Unsubscribe();
        }
    }
}
