/*
 * Persists the installation license key in EditorPrefs; GetKey returns an empty string when no key
 * is stored.
 */
using UnityEditor;

namespace Vuforia.EditorClasses
{
    internal class InstallationKeyStore : ILicenseKeyStore
    {
        public void StoreKey(string key)
        {
            EditorPrefs.SetString("UFO_INSTALLATION_KEY", key);
        }

        public string GetKey()
        {
            return EditorPrefs.GetString("UFO_INSTALLATION_KEY", string.Empty);
        }
    }
}
