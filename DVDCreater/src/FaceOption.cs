/*
 * Loads interface texts and skin pictures from disk into two static tables, then applies them to
 * any form on request. LoadLanguages and LoadSkins must run first; otherwise LoadFaceForFormBase
 * finds nothing and leaves the form's own text and image as they are. Applying a face sets the
 * shared icon, puts the current skin's picture for that form on pic_main, and walks every nested
 * control to replace text keyed by form and control name. The skin and language are read from
 * UserSettingInfo on each call, so a changed setting affects forms that load their face
 * afterwards.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using CustControls;
using daltavik.client.ProjectInfoManager;

namespace daltavik.client.FaceManager
{
    /// <summary>
    /// 皮肤与语言：skins\&lt;皮肤名&gt;\&lt;窗体名&gt;.png 是窗体的皮肤图片，language\&lt;语言名&gt;.lan 是各控件的文字，
    /// 每行 "窗体名.控件名=文字"（例 Clip.Play_IB=Play），以 # 开头的行是注释。
    /// The user's SkinName and LanguageName (UserSettingInfo) choose which skin and language apply.
    /// </summary>
    public static class FaceOption
    {
        #region 变量
        /// <summary>
        /// 皮肤名 → 皮肤文件夹
        /// </summary>
        private static Dictionary<string, string> dicSkins = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// 语言名 → (窗体名.控件名 → 文字)
        /// </summary>
        private static Dictionary<string, Dictionary<string, string>> dicLanguages = new Dictionary<string, Dictionary<string, string>>(StringComparer.OrdinalIgnoreCase);

        /// <summary>
        /// 各窗体的图标
        /// </summary>
        public static System.Drawing.Icon Icon { get; set; }
        #endregion

        #region 加载
        /// <summary>
        /// 读入语言文件夹中的每个 .lan 文件，语言名是文件名
        /// </summary>
        public static void LoadLanguages(string dir)
        {
            // Each call replaces the whole table, so reloading from another folder drops languages
            // that are not found there.
            dicLanguages.Clear();
            // libgdiplus 与列出的路径文字不认反斜杠，统一为本机分隔符（Windows 上不变）
            dir = dir.Replace('\\', Path.DirectorySeparatorChar);
            // A missing folder leaves the table empty after the clear above, instead of throwing.
            if (!Directory.Exists(dir)) return;
            foreach (string file in Directory.GetFiles(dir, "*.lan"))
            {
                Dictionary<string, string> texts = new Dictionary<string, string>();
                foreach (string line in File.ReadAllLines(file))
                {
                    int index = line.IndexOf('=');
                    // Skips comment lines, lines without '=', and lines that start with '=' (empty
                    // key). Only the key is trimmed, so "Clip.Play_IB = Play" stores " Play" with
                    // its leading space; a repeated key keeps the later value.
                    if (line.StartsWith("#") || index <= 0) continue;
                    texts[line.Substring(0, index).Trim()] = line.Substring(index + 1);
                }
                dicLanguages[Path.GetFileNameWithoutExtension(file)] = texts;
            }
        }

        /// <summary>
        /// 记下皮肤文件夹中的每个皮肤（子文件夹），皮肤名是文件夹名
        /// </summary>
        public static void LoadSkins(string dir)
        {
            dicSkins.Clear();
            dir = dir.Replace('\\', Path.DirectorySeparatorChar);
            if (!Directory.Exists(dir)) return;
            foreach (string skin in Directory.GetDirectories(dir))
            {
                string name = Path.GetFileName(skin);
                dicSkins[name] = Path.Combine(dir, name);
            }
        }
        #endregion

        #region 窗体
        /// <summary>
        /// 给窗体图标、当前皮肤中该窗体的图片（有则放到 pic_main 上）和当前语言中各控件的文字
        /// </summary>
        public static void LoadFaceForFormBase(FormBase form)
        {
            if (Icon != null) form.Icon = Icon;

            string skinDir;
            // The null fallback keeps TryGetValue from throwing when no skin is set; an unknown
            // name leaves the form's image unchanged.
            if (dicSkins.TryGetValue(UserSettingInfo.SettingInfo.SkinName ?? "", out skinDir))
            {
                string image = Path.Combine(skinDir, form.Name + ".png");
                if (File.Exists(image)) form.pic_main.Image = Image.FromFile(image);
            }

            Dictionary<string, string> texts;
            if (dicLanguages.TryGetValue(UserSettingInfo.SettingInfo.LanguageName ?? "", out texts))
            {
                SetControlText(form.Name, form.Controls, texts);
            }
        }

        /// <summary>
        /// 按控件名递归设置文字（含挂在 pic_main 上的控件）
        /// </summary>
        private static void SetControlText(string formName, Control.ControlCollection controls, Dictionary<string, string> texts)
        {
            foreach (Control c in controls)
            {
                string text;
                // Keys always use the form's name, never the parent control's, so a control at any
                // depth is addressed as "Form.Control". Unnamed controls are skipped, but their
                // children are still visited.
                if (!string.IsNullOrEmpty(c.Name) && texts.TryGetValue(formName + "." + c.Name, out text))
                {
                    c.Text = text;
                }
                SetControlText(formName, c.Controls, texts);
            }
        }
        #endregion
    }
}
