// Stand-in for the Xam.Plugin.Media package (namespaces Plugin.Media and
// Plugin.Media.Abstractions), which is not served here. The camera and the photo gallery belong
// to the device; this host has neither, so the stand-in writes a blank placeholder picture (a
// one-pixel white PNG) to a file and hands that file back, as the plugin hands back the file of
// the photo taken or picked. Each photo taken is a new picture (its PNG carries the moment it was
// taken); the gallery holds one picture, so picking twice gives the same picture.
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Plugin.Media.Abstractions;

namespace Plugin.Media.Abstractions
{
    public enum PhotoSize
    {
        Small,
        Medium,
        Large,
        Full,
        Custom,
        MaxWidthHeight
    }

    public class PickMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class StoreCameraMediaOptions
    {
        public PhotoSize PhotoSize { get; set; } = PhotoSize.Full;
        public int CompressionQuality { get; set; } = 100;
    }

    public class MediaFile
    {
        public MediaFile(string path)
        {
            Path = path;
        }

        public string Path { get; }
    }

    public interface IMedia
    {
        bool IsPickPhotoSupported { get; }

        Task<bool> Initialize();

        Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options);

        Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null);
    }
}

namespace Plugin.Media
{
    public static class CrossMedia
    {
        public static IMedia Current { get; } = new PlaceholderMedia();

        class PlaceholderMedia : IMedia
        {
            static int shots;

            static string Folder => Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Plugin.Media")).FullName;

            public bool IsPickPhotoSupported => true;

            public Task<bool> Initialize() => Task.FromResult(true);

            public Task<MediaFile> TakePhotoAsync(StoreCameraMediaOptions options)
            {
                var shot = Interlocked.Increment(ref shots);
                var taken = DateTime.Now.ToString("o") + " #" + shot;
                var path = Path.Combine(Folder, "IMG_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "_" + shot + ".png");
                File.WriteAllBytes(path, BlankPng(taken));
                return Task.FromResult(new MediaFile(path));
            }

            public Task<MediaFile> PickPhotoAsync(PickMediaOptions options = null)
            {
                var path = Path.Combine(Folder, "gallery.png");
                File.WriteAllBytes(path, BlankPng(null));
                return Task.FromResult(new MediaFile(path));
            }

            /// <summary>A 1x1 white 8-bit greyscale PNG, with the capture time as a tEXt chunk.</summary>
            static byte[] BlankPng(string creationTime)
            {
                using (var png = new MemoryStream())
                {
                    png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
                    Chunk(png, "IHDR", new byte[] { 0, 0, 0, 1, 0, 0, 0, 1, 8, 0, 0, 0, 0 });
                    if (creationTime != null)
                        Chunk(png, "tEXt", Encoding.ASCII.GetBytes("Creation Time\0" + creationTime));
                    // zlib stream holding one stored block: filter byte 0, then the white pixel.
                    var adler = (257u << 16) | 256u;
                    Chunk(png, "IDAT", new byte[] { 0x78, 0x01, 0x01, 2, 0, 0xFD, 0xFF, 0, 0xFF,
                        (byte)(adler >> 24), (byte)(adler >> 16), (byte)(adler >> 8), (byte)adler });
                    Chunk(png, "IEND", new byte[0]);
                    return png.ToArray();
                }
            }

            static void Chunk(Stream png, string type, byte[] data)
            {
                var typeAndData = new byte[4 + data.Length];
                Encoding.ASCII.GetBytes(type).CopyTo(typeAndData, 0);
                data.CopyTo(typeAndData, 4);
                WriteUInt32(png, (uint)data.Length);
                png.Write(typeAndData, 0, typeAndData.Length);
                WriteUInt32(png, Crc32(typeAndData));
            }

            static void WriteUInt32(Stream s, uint value) =>
                s.Write(new[] { (byte)(value >> 24), (byte)(value >> 16), (byte)(value >> 8), (byte)value }, 0, 4);

            static uint Crc32(byte[] bytes)
            {
                var crc = 0xFFFFFFFFu;
                foreach (var b in bytes)
                {
                    crc ^= b;
                    for (var k = 0; k < 8; k++)
                        crc = (crc & 1) != 0 ? 0xEDB88320u ^ (crc >> 1) : crc >> 1;
                }
                return ~crc;
            }
        }
    }
}
