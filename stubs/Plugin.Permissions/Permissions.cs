// Stand-in for the Plugin.Permissions package, which is not served here. Permissions are granted
// by the device; this host has no permission prompt, so every permission reads as granted.
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum PermissionStatus
    {
        Denied,
        Disabled,
        Granted,
        Restricted,
        Unknown
    }

    public interface IPermissions
    {
        Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new();

        bool OpenAppSettings();
    }
}

namespace Plugin.Permissions
{
    public abstract class BasePermission
    {
        public Task<PermissionStatus> CheckPermissionStatusAsync() => Task.FromResult(PermissionStatus.Granted);

        public Task<PermissionStatus> RequestPermissionAsync() => Task.FromResult(PermissionStatus.Granted);
    }

    public class LocationPermission : BasePermission
    {
    }

    public class CameraPermission : BasePermission
    {
    }

    public static class CrossPermissions
    {
        public static IPermissions Current { get; } = new DevicePermissions();

        class DevicePermissions : IPermissions
        {
            public Task<PermissionStatus> CheckPermissionStatusAsync<T>() where T : BasePermission, new() =>
                new T().CheckPermissionStatusAsync();

            // There is no settings screen to open on this host.
            public bool OpenAppSettings() => false;
        }
    }
}
