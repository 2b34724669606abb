/*
 * Supplies a machine identifier: the hardware address of the first network interface that is not a
 * tunnel or loopback, hashed by SHA256HashGenerator. The value is computed once, cached in
 * EditorPrefs, and the cached value is returned on every later call.
 */
using System.Linq;
using System.Net.NetworkInformation;
using UnityEditor;

namespace Vuforia.EditorClasses
{
    internal class MachineIdProvider : IMachineIdProvider
    {
        public string GetMachineId()
        {
            string cachedMachineId = EditorPrefs.GetString("UFO_UNIQUE_USER_ID", null);

            // An empty cached value counts as missing, so the ID is generated and stored again.
            if (!string.IsNullOrEmpty(cachedMachineId))
            {
                return cachedMachineId;
            }

            var machineId = GenerateMachineId();

            StoreMachineIdInFile(machineId);

            return machineId;
        }

        static void StoreMachineIdInFile(string machineId)
        {
            EditorPrefs.SetString("UFO_UNIQUE_USER_ID", machineId);
        }

        static string GenerateMachineId()
        {
            return SHA256HashGenerator.GetSHA256Hash(GetMacAddress());
        }

        static string GetMacAddress()
        {
            NetworkInterface nic = NetworkInterface
                .GetAllNetworkInterfaces()
                .FirstOrDefault(candidate => candidate.NetworkInterfaceType != NetworkInterfaceType.Tunnel
                                             && candidate.NetworkInterfaceType != NetworkInterfaceType.Loopback
                                             && !string.IsNullOrEmpty(candidate.GetPhysicalAddress().ToString()));

            if (nic == null)
            {
                // no suitable network interface found
                return null;
            }

            return nic.GetPhysicalAddress().ToString();
        }
    }
}
