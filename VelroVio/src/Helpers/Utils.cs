using System.Threading.Tasks;
using Plugin.Permissions;
using Plugin.Permissions.Abstractions;

namespace VelroVio.Helpers
{
    public static class Utils
    {
        /// <summary>
        /// Asks for the permission unless it is already granted, and returns its status.
        /// </summary>
        public static async Task<PermissionStatus> CheckPermissions(BasePermission permission)
        {
            var status = await permission.CheckPermissionStatusAsync();
            if (status != PermissionStatus.Granted)
                status = await permission.RequestPermissionAsync();
            return status;
        }
    }
}
