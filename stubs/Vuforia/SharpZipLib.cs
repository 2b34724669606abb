// Stand-in for Vuforia's bundled copy of SharpZipLib (Vuforia.SharpZipLib): it hands on to the SharpZipLib package.
using System.IO;

namespace Vuforia.SharpZipLib.Zip
{
    public class ZipInputStream : ICSharpCode.SharpZipLib.Zip.ZipInputStream
    {
        public ZipInputStream(Stream baseInputStream) : base(baseInputStream)
        {
        }

        public new ZipEntry GetNextEntry()
        {
            var entry = base.GetNextEntry();
            return entry == null ? null : new ZipEntry(entry);
        }
    }

    public class ZipEntry
    {
        /// <summary>
        /// Only Name, Size and IsDirectory are copied, unlike SharpZipLib's ZipEntry, which also
        /// has members such as CompressedSize and DateTime.
        /// </summary>
        internal ZipEntry(ICSharpCode.SharpZipLib.Zip.ZipEntry entry)
        {
            Name = entry.Name;
            Size = entry.Size;
            IsDirectory = entry.IsDirectory;
        }

        public string Name { get; }
        public long Size { get; }
        public bool IsDirectory { get; }
    }
}
