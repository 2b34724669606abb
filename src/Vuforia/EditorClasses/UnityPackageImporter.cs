/*
 * Asks the user through an injected dialog function whether to import a package and, if they
 * confirm, starts the import through an injected import action. It then waits for the observer's
 * OnComplete. The caller's callback runs at once when the dialog is declined, and only after a
 * reported success otherwise; a failed or cancelled import just logs an error. Because the dialog
 * and import steps arrive as delegates, the class calls no editor API itself.
 */
using System;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    class UnityPackageImporter : IDisposable
    {
        readonly Func<string, string, string, string, bool> mShowDialogFunc;
        readonly Action<string, bool> mPackageImportAction;
        readonly IPackageImportObserver mPackageImportObserver;

        /// <summary>
        /// Holds only the latest callback; a second ImportPackage call before completion replaces
        /// it.
        /// </summary>
        Action mOnImportComplete;

        public UnityPackageImporter(
            Func<string, string, string, string, bool> showDialogFunc,
            Action<string, bool> packageImportAction,
            IPackageImportObserver packageImportObserver)
        {
            mShowDialogFunc = showDialogFunc;
            mPackageImportAction = packageImportAction;
            mPackageImportObserver = packageImportObserver;
        }

        public void ImportPackage(PackageData packageData, Action onImportComplete)
        {
            mOnImportComplete = onImportComplete;

            // DisplayDialog takes title, message, ok and cancel in this order and returns true
            // when the ok button is pressed.
            if (mShowDialogFunc(packageData.DialogTitle, packageData.DialogMessage, packageData.DialogOk, packageData.DialogCancel))
            {
                Import(packageData);
            }
            else
            {
                onImportComplete();
            }
        }

        void Import(PackageData packageData)
        {
            // The false argument imports without showing the interactive package import window.
            mPackageImportAction(packageData.PackagePath, false);

            mPackageImportObserver.OnComplete += OnImportComplete;
        }

        void OnImportComplete(bool success, string errorMessage)
        {
            // Detaching on the first notification ties each subscription to exactly one
            // OnComplete.
            mPackageImportObserver.OnComplete -= OnImportComplete;

            if (success)
            {
                mOnImportComplete();
            }
            else
            {
                // Either import failed or cancelled
                Debug.LogError(errorMessage);
            }
        }

        public void Dispose()
        {
            mPackageImportObserver.Dispose();
        }
    }
}
