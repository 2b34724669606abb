/*
 * Immutable result of a lookup that reported an upgrade: the installer URL, the latest version and
 * an upgrade message, which may be null.
 */
using System;

namespace Vuforia.EditorClasses
{
    [Serializable]
    class VersionLookupData
    {
        public string URL { get; }

        public string Version { get; }

        public string UpgradeMessage { get; }

        public VersionLookupData(string url, string version, string upgradeMessage)
        {
            URL = url;
            Version = version;
            UpgradeMessage = upgradeMessage;
        }

        public override string ToString()
        {
            return string.Format("URL: {0}, Version: {1}, UpgradeMessage: {2}", URL, Version, UpgradeMessage);
        }
    }
}
