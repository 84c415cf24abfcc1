/*
 * Stores the user name, password and platform as strings in the Plugin.Settings store. Each getter
 * returns an empty string when the key has never been written. ServiceManager writes all three
 * after a successful login or registration.
 */
using Plugin.Settings;
using Plugin.Settings.Abstractions;
namespace BelsaNor.Helper
{
    public static class CustomSettings
    {
        static ISettings AppSettings
        {
            get
            {
                // Resolved on every access rather than cached, so each property read goes through
                // CrossSettings.Current.
                return CrossSettings.Current;
            }
        }

        public static string Password
        {
            get { return AppSettings.GetValueOrDefault("Password", string.Empty); }
            set { AppSettings.AddOrUpdateValue("Password", value); }
        }
        public static string UserName
        {
            get { return AppSettings.GetValueOrDefault("UserName", string.Empty); }
            set { AppSettings.AddOrUpdateValue("UserName", value); }
        }
        public static string Platform
        {
            get { return AppSettings.GetValueOrDefault("Platform", string.Empty); }
            set { AppSettings.AddOrUpdateValue("Platform", value); }
        }
    }
}
