/*
 * Builds the request payloads for the version lookup and license services, and fills each with the
 * machine id from the injected provider. The version lookup payload also carries the editor
 * version, the Vuforia Engine version and a coarse operating system name. That name is mapped from
 * the OS string the platform reports.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia.EditorClasses
{
    class HttpWebRequestFactory : IHttpWebRequestFactory
    {
        const string APP_NAME = "unity";
        const string UNKNOWN_OS = "UNKNOWN";
        const string LOOKUP_OS_WIN = "Windows";
        const string LOOKUP_OS_OSX = "MacOSX";
        const string LOOKUP_OS_LINUX = "Linux";

        readonly Dictionary<string, string> mOsNameLookup;

        readonly IMachineIdProvider mMachineIdProvider;

        public HttpWebRequestFactory(IMachineIdProvider machineIdProvider)
        {
            // Keys are substrings looked for in the reported OS string and values are the names
            // sent; for example, any string containing "Mac" is sent as MacOSX.
            mOsNameLookup = new Dictionary<string, string> {
                { LOOKUP_OS_WIN, LOOKUP_OS_WIN },
                { "Mac", LOOKUP_OS_OSX },
                { LOOKUP_OS_LINUX, LOOKUP_OS_LINUX },
            };
            mMachineIdProvider = machineIdProvider;
        }

        public LookupRequestDTO CreateVersionLookupRequest()
        {
            var vuforiaVersion = VuforiaUtilities.GetVuforiaVersion();
            // A version no higher than the default 0.0 means none could be read; returning null
            // makes the lookup service pass null to its callback without any network call.
            if (vuforiaVersion <= new System.Version())
            {
                return null;
            }
            return new LookupRequestDTO
            {
                app_name = APP_NAME,
                app_version = Application.unityVersion,
                identity_id = mMachineIdProvider.GetMachineId(),
                sdk_version = vuforiaVersion.ToString(),
                os_platform = GetOsName()
            };
        }

        public UfoLicenseRequestDto CreateProjectRequestDto()
        {
            return new UfoLicenseRequestDto
            {
                unity_id = mMachineIdProvider.GetMachineId(),
                type = "PROJECT",
            };
        }

        public UfoLicenseRequestDto CreateInstallationRequestDto()
        {
            return new UfoLicenseRequestDto
            {
                unity_id = mMachineIdProvider.GetMachineId(),
                type = "INSTALLATION",
            };
        }

        string GetOsName()
        {
            var nativeOsName = SystemInfo.operatingSystem;
            foreach (var nameLookup in mOsNameLookup)
            {
                // The first key found in dictionary enumeration order wins; a string that matches
                // no key yields UNKNOWN.
                if (nativeOsName.Contains(nameLookup.Key))
                    return nameLookup.Value;
            }
            return UNKNOWN_OS;
        }
    }
}
