/*
 * Picks the path provider that matches the plugin's installation type, as reported by
 * ExtensionTypeProvider. Each creator pairs a suitability test with a constructor. Create checks
 * the creators in array order, builds the first one that matches, and throws if the plugin type
 * matches none.
 */
using System;

namespace Vuforia.EditorClasses
{
    class VuforiaPathProviderFactory
    {
        class PathProviderCreator
        {
            readonly Func<bool> mIsSuitableFunc;
            readonly Func<IVuforiaPathProvider> mCreateFunc;

            public PathProviderCreator(Func<bool> isSuitable, Func<IVuforiaPathProvider> createFunc)
            {
                mIsSuitableFunc = isSuitable;
                mCreateFunc = createFunc;
            }

            public IVuforiaPathProvider Create()
            {
                return mCreateFunc();
            }

            /// <summary>
            /// Evaluated on every access, so the plugin type is queried afresh for each check.
            /// </summary>
            public bool IsSuitable => mIsSuitableFunc();
        }

        readonly PathProviderCreator[] mPathProviderCreators =
        {
            new PathProviderCreator(() => ExtensionTypeProvider.GetPluginType() == VuforiaPluginType.UNITY_INTEGRATED,
                () => new UnityIntegratedPathProvider()),
            new PathProviderCreator(() => ExtensionTypeProvider.GetPluginType() == VuforiaPluginType.PACKAGE_MANAGER,
                () => new PackageManagerPathProvider()),
            new PathProviderCreator(() => ExtensionTypeProvider.GetPluginType() == VuforiaPluginType.PLUGIN,
                () => new PluginPathProvider())
        };

        public IVuforiaPathProvider Create()
        {
            // Each check calls GetPluginType again, up to three times per Create, and every call
            // returns a new provider instance.
            foreach (PathProviderCreator c in mPathProviderCreators)
            {
                if (c.IsSuitable)
                {
                    return c.Create();
                }
            }

            throw new Exception("Plugin type not found");
        }
    }
}
