// Stand-in for the native licence library (the registration-code checker behind
// PublicUntility.RegistInfo.NativeMethods). That library is not to be had and no key is made
// for it: this stand-in ALWAYS refuses. Every check returns a non-zero code, nothing is stored,
// and no name, code, setting or date passes.
using System;

namespace PublicUntility.RegistInfo
{
    /// <summary>
    /// 注册信息 handed to checkRegCode.
    /// </summary>
    public struct RegistrationInfo
    {
        public string companyName;
        public string productName;
        public string userName;
        public string md5LicenseCode;
    }

    public static class NativeMethods
    {
        #region ErrorCode
        // 未注册: no registration name or licence code given.
        public const int ERR_NOT_REGISTERED = 1;
        // 注册码无效: the licence code is refused.
        public const int ERR_INVALID_LICENSE = 2;
        #endregion ErrorCode

        #region Func
        /// <summary>
        /// 检查系统是否被破坏: 0 = intact.
        /// </summary>
        public static int checkSystemBroken()
        {
            return 0;
        }

        /// <summary>
        /// Returns the text for an error code (lang is ignored: English only).
        /// </summary>
        public static string getErrorInfo(int code, string info, int lang)
        {
            switch (code)
            {
                case 0:
                    return "";
                case ERR_NOT_REGISTERED:
                    return "This copy of DVD Maker is not registered.";
                case ERR_INVALID_LICENSE:
                    return "The registration name or licence code is not valid.";
                default:
                    return "Licence check failed (error " + code + ").";
            }
        }

        /// <summary>
        /// 命令行注册: refused, nothing is stored.
        /// </summary>
        public static int CheckRegCode(string md5LicenseCode, string reglibCode)
        {
            return ERR_INVALID_LICENSE;
        }

        /// <summary>
        /// 检查注册信息: refused for every input.
        /// </summary>
        public static int checkRegCode(ref RegistrationInfo regInfo)
        {
            if (string.IsNullOrEmpty(regInfo.userName) || string.IsNullOrEmpty(regInfo.md5LicenseCode))
            {
                return ERR_NOT_REGISTERED;
            }
            return ERR_INVALID_LICENSE;
        }
        #endregion Func
    }
}
