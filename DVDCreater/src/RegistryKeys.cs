using System;
using Microsoft.Win32;

namespace PublicUntility
{
    /// <summary>
    /// 注册表读写: one hive ("CURRENT_USER" or "LOCAL_MACHINE"), string values under a key path.
    /// </summary>
    public class RegistryKeys
    {
        #region Var
        private RegistryKey rootKey;
        #endregion Var

        public RegistryKeys(string hive)
        {
            rootKey = hive == "LOCAL_MACHINE" ? Registry.LocalMachine : Registry.CurrentUser;
        }

        #region Func
        /// <summary>
        /// 读取注册表的值; defaultValue where the key or the value is missing.
        /// </summary>
        public string GetRegVal(string keyPath, string name, string defaultValue)
        {
            using (RegistryKey key = rootKey.OpenSubKey(keyPath))
            {
                if (key == null)
                {
                    return defaultValue;
                }
                object value = key.GetValue(name);
                return value == null ? defaultValue : value.ToString();
            }
        }

        /// <summary>
        /// 写入注册表的值 (the key is created where missing); false where it fails.
        /// </summary>
        public bool SetRegVal(string keyPath, string name, string value)
        {
            try
            {
                using (RegistryKey key = rootKey.CreateSubKey(keyPath))
                {
                    key.SetValue(name, value);
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[ERROR]Failed to write registry " + keyPath + "\\" + name + ", message:" + ex.Message);
                return false;
            }
        }
        #endregion Func
    }
}
