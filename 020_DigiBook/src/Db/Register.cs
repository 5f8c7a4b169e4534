/*
 * Reads and writes string values under the registry key SOFTWARE\DigiBook in HKEY_LOCAL_MACHINE.
 * The static constructor checks whether that subkey exists and tries to create it when it does
 * not. GetValue returns null when the key or the value is absent. SetValue opens the subkey,
 * creating it if needed, before writing. If the static constructor throws, for example because
 * write access to SOFTWARE is denied, the type fails to initialize and every later use of Register
 * throws TypeInitializationException.
 */
using Microsoft.Win32;

namespace DigiBook.Db
{
    /// <summary>
    /// 注册表操作工具类
    /// </summary>
    public class Register
    {
        private static readonly string SOFTWARE_NAME;
        private static readonly string REGISTRY_PATH;
        /// <summary>
        /// 键名
        /// </summary>
        private static readonly keyType REGISTRY_KEY;

        /// <summary>
        /// Runs once before the first GetValue or SetValue, so the application subkey is normally
        /// present by then.
        /// </summary>
        static Register()
        {
            SOFTWARE_NAME = "DigiBook";
            REGISTRY_PATH = "SOFTWARE";
            REGISTRY_KEY = keyType.HKEY_LOCAL_MACHINE;
            if (!isExist(SOFTWARE_NAME))
            {
                bool result= createRegistry(SOFTWARE_NAME);
            }
        }
        /// <summary>
        /// 创建注册表的子键
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        private static bool createRegistry(string name)
        {
            RegistryKey root = (RegistryKey)getRegistryKey(REGISTRY_KEY);
            // The SOFTWARE key must be opened writable, because CreateSubKey needs write access to
            // its parent.
            RegistryKey software = root.OpenSubKey(REGISTRY_PATH, true);
            bool result = software?.CreateSubKey(name) == null;
            software.Close();
            return result;
        }
        /// <summary>
        /// 根据key获取注册表的值
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public static string GetValue(string name)
        {
            RegistryKey root = (RegistryKey)getRegistryKey(REGISTRY_KEY);
            RegistryKey software = root.OpenSubKey(REGISTRY_PATH);
            // The null-conditional operator makes a missing SOFTWARE key, or a missing application
            // subkey, return null instead of throwing.
            RegistryKey appKey = software?.OpenSubKey(SOFTWARE_NAME);
            if (appKey == null)
            {
                return null;
            }
            // A value of any registry kind is turned into text with ToString; a name that is not
            // present gives null.
            return appKey.GetValue(name)?.ToString();
        }
        /// <summary>
        /// 设置注册表的值
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        public static void SetValue(string name,string value)
        {
            RegistryKey root = (RegistryKey)getRegistryKey(REGISTRY_KEY);
            RegistryKey software = root.OpenSubKey(REGISTRY_PATH, true);
            // CreateSubKey opens the subkey if it exists and creates it otherwise, so writing
            // works even if the constructor's creation step did not leave the key in place.
            RegistryKey appKey = software.CreateSubKey(SOFTWARE_NAME);
            if (appKey == null) return;
            // Passing a string stores the value as a registry string value.
            appKey.SetValue(name, value);
        }
        /// <summary>
        /// 检查制定的key是否在注册表的子键中已存在
        /// </summary>
        /// <param name="key"></param>
        /// <returns></returns>
        private static bool isExist(string key)
        {
            //检查注册表项是否存在
            RegistryKey root = (RegistryKey)getRegistryKey(REGISTRY_KEY);
            //HKEY_LOCAL_MACHINE
            RegistryKey software = root.OpenSubKey(REGISTRY_PATH);
            // True only when both SOFTWARE and the named subkey under it can be opened; opening
            // only reads and never creates anything.
            if (software == null || software.OpenSubKey(key)==null)
                return false;
            else
                return true;
        }
        /// <summary>
        /// Maps the private enum to the matching predefined root key, and returns null for a value
        /// outside the five cases. Callers cast the object result back to RegistryKey.
        /// </summary>
        private static object getRegistryKey(keyType keytype)
        {
            RegistryKey registryKey=null;
            switch (keytype)
            {
                case keyType.HKEY_CLASS_ROOT: registryKey = Registry.ClassesRoot; break;
                case keyType.HKEY_CURRENT_USER: registryKey = Registry.CurrentUser; break;
                case keyType.HKEY_LOCAL_MACHINE: registryKey = Registry.LocalMachine; break;
                case keyType.HKEY_USERS: registryKey = Registry.Users; break;
                case keyType.HKEY_CURRENT_CONFIG: registryKey = Registry.CurrentConfig; break;
            }
            return registryKey;
        }
        /// <summary>
        /// Only HKEY_LOCAL_MACHINE is used, through REGISTRY_KEY; the other members exist only as
        /// cases of the mapping.
        /// </summary>
        private enum keyType { HKEY_CLASS_ROOT = 0, HKEY_CURRENT_USER = 1, HKEY_LOCAL_MACHINE = 2, HKEY_USERS = 3, HKEY_CURRENT_CONFIG = 4 }
    }
}
