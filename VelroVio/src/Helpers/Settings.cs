using Plugin.Settings;
using Plugin.Settings.Abstractions;

namespace VelroVio.Helpers
{
    /// <summary>
    /// The credentials kept for the silent sign-in at start. Both read "" when nothing is saved.
    /// </summary>
    public static class Settings
    {
        private static ISettings AppSettings => CrossSettings.Current;

        public static string lastEmail
        {
            get => AppSettings.GetValueOrDefault(nameof(lastEmail), "");
            set => AppSettings.AddOrUpdateValue(nameof(lastEmail), value);
        }

        public static string lastPassword
        {
            get => AppSettings.GetValueOrDefault(nameof(lastPassword), "");
            set => AppSettings.AddOrUpdateValue(nameof(lastPassword), value);
        }
    }
}
