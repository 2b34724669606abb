/*
 * Shows an "Import Default Target" button in an editor inspector only while a default database of
 * the given type is still needed. On click it runs the confirm-and-import flow through
 * UnityPackageImporter with the PackageData for that type. The visibility check runs at
 * construction and again whenever the importer reports back, so the button disappears once the
 * condition no longer holds.
 */
using System;
using UnityEditor;
using UnityEngine;
using static Vuforia.EditorClasses.VuforiaUtilities;

namespace Vuforia.EditorClasses
{
    class ImportDefaultDatabaseDrawer
    {
        const string IMPORT_TEXT = "Import Default Target";
        readonly UnityPackageImporter mPackageImporter;
        readonly PackageData mPackageData;
        /// <summary>
        /// Set by SetupDrawAction to either DrawInternal or an empty lambda, so Draw does no
        /// condition check per GUI frame and draws nothing when hidden.
        /// </summary>
        Action mDrawAction;
        readonly DefaultDatabaseType mDefaultDatabaseType;
        readonly Action mOnImportComplete;

        public ImportDefaultDatabaseDrawer(DefaultDatabaseType defaultDatabaseType, Action onImportComplete)
        {
            mOnImportComplete = onImportComplete;

            mDefaultDatabaseType = defaultDatabaseType;

            mPackageImporter = new UnityPackageImporter(
                EditorUtility.DisplayDialog,
                AssetDatabase.ImportPackage,
                new PackageImportObserver()
            );

            mPackageData = new PackageDataFactory()
                .CreatePackageData(mDefaultDatabaseType);

            SetupDrawAction();
        }

        void SetupDrawAction()
        {
            if (new DefaultDataBaseImportConditionChecker(ConfigDataManager.Instance)
                .ShouldImportPackage(mDefaultDatabaseType, true))
            {
                mDrawAction = DrawInternal;
            }
            else
            {
                mDrawAction = () => { };
            }
        }

        public void Draw()
        {
            mDrawAction();
        }

        void DrawInternal()
        {
            EditorGUILayout.BeginHorizontal();
            // A blank prefix label fills the label column so the button lines up with the value
            // column of surrounding fields.
            EditorGUILayout.PrefixLabel(" ");
            if (GUILayout.Button(IMPORT_TEXT, VuforiaGuiStyles.UfoAddTargetButtonStyle))
            {
                mPackageImporter.ImportPackage(mPackageData, OnImportComplete);
            }
            EditorGUILayout.EndHorizontal();
        }

        void OnImportComplete()
        {
            // Re-evaluated before the caller's callback runs, so the drawer's state is already
            // updated when the caller reacts.
            SetupDrawAction();
            mOnImportComplete?.Invoke();
        }
    }
}
