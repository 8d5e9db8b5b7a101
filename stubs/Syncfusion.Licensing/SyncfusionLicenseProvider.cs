// Stand-in for the Syncfusion.Licensing package, which needs a paid licence and is not used here.
// Registering a key unlocks nothing: no key is checked or accepted.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
