/*
 * Builds the language and skin folder paths from the program's base directory; both fields stay
 * null until LoadSysSetInfo has run, so it must be called before either is read.
 */
using System;
using System.IO;

namespace daltavik.client.ProjectInfoManager
{
    /// <summary>
    /// 系统设置: the language and skin folders beside the program.
    /// </summary>
    public static class SysSettingInfo
    {
        #region Var
        public static string LanguageDirectory;
        public static string SkinsDirectory;
        #endregion Var

        #region Func
        public static void LoadSysSetInfo()
        {
            LanguageDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "language");
            SkinsDirectory = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "skins");
        }
        #endregion Func
    }
}
