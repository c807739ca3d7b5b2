namespace UnityUtilities.Android
{
    /// <summary>
    /// Package details from Android's package manager. Off Android there is no package manager to
    /// ask, so each answer is empty.
    /// </summary>
    public static class AndroidPackageManager
    {
        public static string GetPackageName()
        {
            return string.Empty;
        }

        public static string GetReferrer()
        {
            return string.Empty;
        }

        public static string GetAppVersion()
        {
            return string.Empty;
        }
    }
}
