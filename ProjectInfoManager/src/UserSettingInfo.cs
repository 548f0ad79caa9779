/*
 * Keeps one shared settings record: loading builds the output folder path under the user's
 * personal folder, then fills the record from a saved file and falls back to default skin and
 * language when that file is absent or fails to load; saving writes the record back.
 */
using System;
using CommonClassLibrary;
using System.IO;

namespace daltavik.client.ProjectInfoManager
{
    public static class UserSettingInfo
    {
        #region Struct
        public struct SettingInfoStruct
        {
            public string OutputDirectory;

            public string SkinName;
            public string LanguageName;
        }
        #endregion Struct

        #region Var
        public static SettingInfoStruct SettingInfo = new SettingInfoStruct();
        #endregion Var

        #region Func

        public static void LoadUserSettingInfo(string filePath)
        {
            SettingInfo.OutputDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + ReleaseInfo.CompanyName + "\\" + ReleaseInfo.ProductName + "\\Players\\";

            // The existence check short-circuits, so LoadObj is only attempted on an existing
            // file.
            if (!File.Exists(filePath) || !FormatterFunc.LoadObj(filePath, ref SettingInfo))
            {
                SettingInfo.SkinName = "Default";
                SettingInfo.LanguageName = "en_us";
            }
        }
        static void SaveSettingInfo(string filePath)
        {
            FormatterFunc.SaveObj(filePath, SettingInfo);
        }

        #endregion Func
    }
}
