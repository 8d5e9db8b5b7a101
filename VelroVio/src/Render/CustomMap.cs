using System.Collections.Generic;
using Xamarin.Forms.Maps;

namespace VelroVio.Render
{
    /// <summary>
    /// The car park map. Its platform renderer reads CustomPins for the name and the directions
    /// link of each pin.
    /// </summary>
    public class CustomMap : Map
    {
        public List<CustomPin> CustomPins { get; set; }
    }

    public class CustomPin : Pin
    {
        public string Name { get; set; }
        public string Url { get; set; }
    }
}
