using System;
using System.Linq;
using LorviRix.Base.Attributes;
using LorviRix.Base.Extensions;

namespace LorviRix.Contract
{
    [AttributeUsage(AttributeTargets.Field)]
    internal class FileExtensionAttribute : Attribute
    {
        public FileExtensionAttribute(string extension)
        {
            Extension = extension;
        }

        public string Extension { get; private set; }
    }

    public static class DiskFormatExtensions
    {
        public static string GetFileExtension(this DiskFormat format)
        {
            Type type = format.GetType();

            // SingleOrDefault throws if a field carries more than one such attribute.
            string fileExtension = type
                .GetField(format.ToString())
                .GetCustomAttributes(false)
                .OfType<FileExtensionAttribute>()
                .SingleOrDefault()
                .With(x => x.Extension);

            return fileExtension;
        }

        public static DiskFormat FromFileExtension(string extension)
        {
            // Only the input is lowercased. Extensions declared on the enum must be lowercase to
            // match.
            extension = extension.ToLower();

            // FirstOrDefault gives default(DiskFormat) when no member matches. That value is the
            // one numbered zero.
            return EnumExtensions.GetValues<DiskFormat>()
                .FirstOrDefault(diskFormat => diskFormat.GetFileExtension() == extension);
        }

        public static bool IsSupported(this DiskFormat format)
        {
            Type type = format.GetType();

            bool @is = type
                .GetField(format.ToString())
                .GetCustomAttributes(false)
                .OfType<NotSupportedAttribute>()
                .SingleOrDefault()
                .With(x => false, true);

            return @is;
        }

        public static uint GetMaxSizeInGb(this DiskFormat format)
        {
            Type type = format.GetType();

            uint size = type
                .GetField(format.ToString())
                .GetCustomAttributes(false)
                .OfType<MaxSizeInGbAttribute>()
                .SingleOrDefault()
                .With(x => x.SizeInGb, 2040u);

            return size;
        }
    }
}
