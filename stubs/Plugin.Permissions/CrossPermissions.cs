// Stand-in for the Plugin.Permissions package (not served here): a permission starts not granted
// and a request grants it, as when the person accepts the system dialog.
using System.Collections.Generic;
using System.Threading.Tasks;
using Plugin.Permissions.Abstractions;

namespace Plugin.Permissions.Abstractions
{
    public enum Permission { Camera }
    public enum PermissionStatus { Denied, Granted }
}

namespace Plugin.Permissions
{
    public class CrossPermissions
    {
        public static CrossPermissions Current { get; } = new CrossPermissions();

        readonly HashSet<Permission> verilenler = new HashSet<Permission>();

        public Task<PermissionStatus> CheckPermissionStatusAsync(Permission permission)
        {
            lock (verilenler)
                return Task.FromResult(verilenler.Contains(permission) ? PermissionStatus.Granted : PermissionStatus.Denied);
        }

        public Task<Dictionary<Permission, PermissionStatus>> RequestPermissionsAsync(params Permission[] permissions)
        {
            var sonuc = new Dictionary<Permission, PermissionStatus>();
            lock (verilenler)
                foreach (var p in permissions)
                {
                    verilenler.Add(p);
                    sonuc[p] = PermissionStatus.Granted;
                }
            return Task.FromResult(sonuc);
        }
    }
}
