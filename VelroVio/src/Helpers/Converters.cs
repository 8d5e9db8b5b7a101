using System;
using System.Globalization;
using Xamarin.Forms;

namespace VelroVio.Helpers
{
    /// <summary>
    /// true becomes false and false becomes true, both ways.
    /// </summary>
    public class InverseBoolConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => !(bool)value;
    }

    /// <summary>
    /// A user's Type to visibility: only a master account (Type 0) sees what it guards.
    /// </summary>
    public class IntToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) => System.Convert.ToInt32(value) == 0;

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// A card's expiry date to the visibility of its warning icon: shown when the card has expired
    /// or expires within 30 days.
    /// </summary>
    public class ValueToBool : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            value is DateTime expiration && expiration.Date <= DateTime.Today.AddDays(30);

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// A disability request's Status to its label.
    /// </summary>
    public class DisabilityStatusToText : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (System.Convert.ToInt32(value))
            {
                case 0:
                    return "In attesa";
                case 1:
                    return "Attiva";
                case 3:
                    return "Scaduta";
                default:
                    return "Respinta";
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// A disability request's Status to the icon of its row button, in the colour given as
    /// parameter ("White" or "Blue"): edit the cars of an active request, nothing for an expired
    /// one, delete otherwise.
    /// </summary>
    public class ShowStatusImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            switch (System.Convert.ToInt32(value))
            {
                case 1:
                    return ImageSource.FromFile("Edit" + parameter + ".png");
                case 3:
                    return null;
                default:
                    return ImageSource.FromFile("Delete" + parameter + ".png");
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// A car row's isDeleted to its button colour: red to remove a linked car, blue to add one.
    /// </summary>
    public class RowButtonColor : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            (bool)value ? Color.FromHex("#d86c65") : Color.FromHex("#5087c6");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }

    /// <summary>
    /// A car row's isDeleted to its button icon: remove a linked car, add an available one.
    /// </summary>
    public class RowButtonImage : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture) =>
            ImageSource.FromFile((bool)value ? "Remove.png" : "Plus.png");

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture) => throw new NotSupportedException();
    }
}
