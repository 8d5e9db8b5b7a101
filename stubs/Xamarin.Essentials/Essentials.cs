// Stand-in for the phone's part of the Xamarin.Essentials package (namespace Xamarin.Essentials).
// The package's netstandard2.0 assembly, which the app compiles against, has no platform part: on
// a phone that part comes with the head project. The host stands in for that head, so it runs the
// app with this assembly instead, which holds the types and members the app calls:
// - Map: the maps app is another program; the request it was given (position, name, navigation
//   mode) is kept, and the host's screen shows it.
// - FilePicker: the device's file manager holds one document, a blank placeholder PDF written to a
//   file; picking hands back that file, so picking twice gives the same document.
// - Geolocation: there is no location device, so asking for a position fails as it does on a
//   device without one.
using System;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace Xamarin.Essentials
{
    public class Location
    {
        public Location(double latitude, double longitude)
        {
            Latitude = latitude;
            Longitude = longitude;
        }

        public double Latitude { get; }

        public double Longitude { get; }
    }

    public enum NavigationMode
    {
        None = 0,
        Default = 1,
        Bicycling = 2,
        Driving = 3,
        Transit = 4,
        Walking = 5
    }

    public class MapLaunchOptions
    {
        public string Name { get; set; }

        public NavigationMode NavigationMode { get; set; }
    }

    public static class Map
    {
        /// <summary>Where the maps app was last asked to go, or null.</summary>
        public static Location OpenedLocation { get; private set; }

        /// <summary>The options of that request.</summary>
        public static MapLaunchOptions OpenedOptions { get; private set; }

        public static Task OpenAsync(Location location, MapLaunchOptions options)
        {
            OpenedOptions = options;
            OpenedLocation = location;
            return Task.CompletedTask;
        }
    }

    public class FileBase
    {
        internal FileBase(string fullPath) => FullPath = fullPath;

        public string FullPath { get; }
    }

    public class FileResult : FileBase
    {
        public FileResult(string fullPath)
            : base(fullPath)
        {
        }
    }

    public class PickOptions
    {
        public string PickerTitle { get; set; }
    }

    public static class FilePicker
    {
        public static Task<FileResult> PickAsync(PickOptions options = null)
        {
            var folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "Xamarin.Essentials")).FullName;
            var path = Path.Combine(folder, "documento.pdf");
            File.WriteAllBytes(path, BlankPdf());
            return Task.FromResult(new FileResult(path));
        }

        /// <summary>A PDF of one blank A4 page.</summary>
        static byte[] BlankPdf()
        {
            var objects = new[]
            {
                "<< /Type /Catalog /Pages 2 0 R >>",
                "<< /Type /Pages /Kids [3 0 R] /Count 1 >>",
                "<< /Type /Page /Parent 2 0 R /MediaBox [0 0 595 842] >>"
            };
            var pdf = new StringBuilder("%PDF-1.4\n");
            var xref = new StringBuilder($"xref\n0 {objects.Length + 1}\n0000000000 65535 f \n");
            for (var i = 0; i < objects.Length; i++)
            {
                xref.Append(pdf.Length.ToString("D10", CultureInfo.InvariantCulture)).Append(" 00000 n \n");
                pdf.Append($"{i + 1} 0 obj\n{objects[i]}\nendobj\n");
            }
            var start = pdf.Length;
            pdf.Append(xref).Append($"trailer\n<< /Size {objects.Length + 1} /Root 1 0 R >>\nstartxref\n{start}\n%%EOF\n");
            return Encoding.ASCII.GetBytes(pdf.ToString());
        }
    }

    public enum GeolocationAccuracy
    {
        Default = 0,
        Lowest = 1,
        Low = 2,
        Medium = 3,
        High = 4,
        Best = 5
    }

    public class GeolocationRequest
    {
        // Accuracy and timeout are a location device's concern; this host has none.
        public GeolocationRequest(GeolocationAccuracy accuracy, TimeSpan timeout)
        {
        }
    }

    public static class Geolocation
    {
        public static Task<Location> GetLocationAsync(GeolocationRequest request, CancellationToken cancelToken) =>
            Task.FromException<Location>(new FeatureNotSupportedException("This host has no location device."));
    }

    public class FeatureNotSupportedException : NotSupportedException
    {
        public FeatureNotSupportedException(string message)
            : base(message)
        {
        }
    }

    public class FeatureNotEnabledException : InvalidOperationException
    {
    }

    public class PermissionException : UnauthorizedAccessException
    {
    }
}
