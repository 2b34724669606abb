using System;
using System.IO;

namespace Vuforia.EditorClasses
{
    class PackageVersionInfoReader : IPackageVersionInfoReader
    {
        /// <summary>
        /// Reads the whole file and splits it on ':'; "1.2.3:abc" gives Version 1.2.3 and Hash
        /// "abc". The file needs at least one ':' or indexing [1] throws, and a trailing newline
        /// stays in the hash.
        /// </summary>
        public PackageVersionInfo GetPackageVersionInfo(string filePath)
        {
            string[] lines = File.ReadAllText(filePath).Split(':');

            Version version = ParseVersion(lines[0]);

            string hash = lines[1];

            return new PackageVersionInfo
            {
                Version = version,
                Hash = hash
            };
        }

        /// <summary>
        /// Unparsable text such as "abc" yields Version 0.0 instead of throwing.
        /// </summary>
        static Version ParseVersion(string versionString)
        {
            try
            {
                return new Version(versionString);
            }
            catch (Exception)
            {
                return new Version();
            }
        }
    }
}
