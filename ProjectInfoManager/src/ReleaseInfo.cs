using System;

namespace daltavik.client.ProjectInfoManager
{
    /// <summary>
    /// 发布信息: company and product names (the AppData and registry folder names) and where the
    /// registration is stored.
    /// </summary>
    public static class ReleaseInfo
    {
        #region Var
        public static string CompanyName = "daltavik";
        public static string ProductName = "DVD Maker";
        // 注册页面输入的LinkID; Program.LoadLinkIDFromReg overwrites it from the registry.
        public static string LinkID = "";

        // 注册名和注册码保存在 HKEY_CURRENT_USER\<KeyPath>
        public static string KeyPath = "Software\\" + CompanyName + "\\" + ProductName;
        public static string KeyName_Regname = "RegName";
        public static string KeyName_License = "License";

        // The company and product values handed to the licence check. Hidden names: kept empty,
        // no plain text and no decoder.
        public static string EvreTix = "";
        public static string wEbCAmFORwiN = "";
        #endregion Var
    }
}
