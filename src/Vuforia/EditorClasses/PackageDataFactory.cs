/*
 * Maps each DefaultDatabaseType to the PackageData for its bundled default-database package: the
 * package path under GlobalVars.EditorResourcesPath, plus the confirmation dialog's title, message
 * and button labels. The constructor fills the map through the static
 * CreatePackageData(targetName, path) helper. The public CreatePackageData(type) only looks an
 * entry up and builds nothing.
 */
using System.Collections.Generic;
using System.IO;
using static Vuforia.EditorClasses.VuforiaUtilities;

namespace Vuforia.EditorClasses
{
    class PackageDataFactory
    {
        const string OK = "Import";
        const string CANCEL = "Skip";

        const string IMAGE_TARGET = "Image";
        const string MULTI_TARGET = "Multi Image";
        const string CYLINDER_TARGET = "Cylindrical Image";
        const string MODEL_TARGET = "Model Target";
        const string OBJECT_TARGET = "3D Scan";
        const string VUMARK = "VuMark";

        /// <summary>
        /// {0} takes one of the display names above; for VuMark the title becomes "Import Default
        /// VuMark Database" and the message starts "There are currently no VuMark databases in your
        /// project."
        /// </summary>
        const string TITLE_FORMAT = "Import Default {0} Database";
        const string MESSAGE_FORMAT = "There are currently no {0} databases in your project. Would you like to import a default database?";

        /// <summary>
        /// Each factory instance builds its own map, so repeated lookups on one instance return the
        /// same PackageData object, while separate instances hold separate objects.
        /// </summary>
        readonly Dictionary<DefaultDatabaseType, PackageData> mPackagePathMap;

        public PackageData CreatePackageData(DefaultDatabaseType defaultDatabaseType)
        {
            // A type value without an entry makes the indexer throw KeyNotFoundException.
            return mPackagePathMap[defaultDatabaseType];
        }

        /// <summary>
        /// Kept apart from the public lookup by its parameter types: two strings here, one
        /// DefaultDatabaseType there.
        /// </summary>
        static PackageData CreatePackageData(string targetName, string path)
        {
            return new PackageData(
                path,
                string.Format(TITLE_FORMAT, targetName),
                string.Format(MESSAGE_FORMAT, targetName),
                OK,
                CANCEL
            );
        }

        public PackageDataFactory()
        {
            // ImageTarget, MultiTarget and CylinderTarget all point to the same image-target
            // package and differ only in dialog wording, while ModelTarget, ObjectTarget and
            // VuMark each have their own file.
            mPackagePathMap = new Dictionary<DefaultDatabaseType, PackageData>
            {
                {
                    DefaultDatabaseType.ImageTarget,
                    CreatePackageData(IMAGE_TARGET,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-image-target.unitypackage")
                    )
                },
                {
                    DefaultDatabaseType.MultiTarget,
                    CreatePackageData(MULTI_TARGET,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-image-target.unitypackage")
                    )
                },
                {
                    DefaultDatabaseType.CylinderTarget,
                    CreatePackageData(CYLINDER_TARGET,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-image-target.unitypackage")
                    )
                },
                {
                    DefaultDatabaseType.ModelTarget,
                    CreatePackageData(MODEL_TARGET,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-model-target.unitypackage")
                    )
                },
                {
                    DefaultDatabaseType.ObjectTarget,
                    CreatePackageData(OBJECT_TARGET,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-object-target.unitypackage")
                    )
                },
                {
                    DefaultDatabaseType.VuMark,
                    CreatePackageData(VUMARK,
                        Path.Combine(GlobalVars.EditorResourcesPath, "vuforia-unity-vumark.unitypackage")
                    )
                }
            };
        }
    }
}
