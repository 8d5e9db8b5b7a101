// Stand-in for the Xam.Plugin.Geolocator package (namespace Plugin.Geolocator), which is not
// served here. A position comes from the device's GPS; this host has none, so asking for one
// fails as it does on a device without location.
using System;
using System.Threading.Tasks;
using Plugin.Geolocator.Abstractions;

namespace Plugin.Geolocator.Abstractions
{
    public class Position
    {
        public double Latitude { get; set; }
        public double Longitude { get; set; }
    }

    public interface IGeolocator
    {
        Task<Position> GetPositionAsync(TimeSpan? timeout = null);
    }
}

namespace Plugin.Geolocator
{
    public static class CrossGeolocator
    {
        public static IGeolocator Current { get; } = new NoGps();

        class NoGps : IGeolocator
        {
            public Task<Position> GetPositionAsync(TimeSpan? timeout = null) =>
                Task.FromException<Position>(new NotSupportedException("This host has no location device."));
        }
    }
}
