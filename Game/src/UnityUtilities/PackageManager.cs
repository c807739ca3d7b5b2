/*
 * Static pass-throughs that return the package name, install referrer and app version from the
 * Android package helper, with no caching or platform check.
 */
namespace UnityUtilities
{
    public class PackageManager
    {
        public static string GetPackageName()
        {
            return UnityUtilities.Android.AndroidPackageManager.GetPackageName();
        }

        public static string GetInstallReferrer()
        {
            return UnityUtilities.Android.AndroidPackageManager.GetReferrer();
        }

        public static string GetAppVersion()
        {
            return UnityUtilities.Android.AndroidPackageManager.GetAppVersion();
        }
    }
}
