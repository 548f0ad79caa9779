/*
 * Saves an object to a file with BinaryFormatter and loads it back, catching every exception,
 * tracing it and returning false instead of throwing.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;

namespace CommonClassLibrary
{
    /// <summary>
    /// 二进制序列化: reads and writes an object as a file. Each call returns false where it fails.
    /// </summary>
    public static class FormatterFunc
    {
        #region Func
        /// <summary>
        /// obj is assigned only when deserialization and the cast both succeed; on a missing file,
        /// bad data or a stored object of another type it keeps the caller's value and false is
        /// returned.
        /// </summary>
        public static bool LoadObj<T>(string path, ref T obj)
        {
            try
            {
                using (FileStream fs = new FileStream(path, FileMode.Open, FileAccess.Read))
                {
                    obj = (T)new BinaryFormatter().Deserialize(fs);
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[ERROR]Failed to load " + path + ", message:" + ex.Message);
                return false;
            }
        }

        public static bool SaveObj(string path, object obj)
        {
            try
            {
                // FileMode.Create truncates an existing file before writing, so a Serialize that
                // throws leaves that file partly written.
                using (FileStream fs = new FileStream(path, FileMode.Create, FileAccess.Write))
                {
                    new BinaryFormatter().Serialize(fs, obj);
                }
                return true;
            }
            catch (Exception ex)
            {
                System.Diagnostics.Trace.WriteLine("[ERROR]Failed to save " + path + ", message:" + ex.Message);
                return false;
            }
        }
        #endregion Func
    }
}
