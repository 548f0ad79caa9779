namespace daltavik.client.DVDCreater.Properties
{
    using System.Drawing;
    using System.Resources;

    /// <summary>
    /// 强类型资源类 (Properties/Resources.resx)。
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("daltavik.client.DVDCreater.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static Icon DVD_Maker
        {
            get { return (Icon)ResourceManager.GetObject("DVD_Maker"); }
        }

        internal static Bitmap pd1
        {
            get { return (Bitmap)ResourceManager.GetObject("pd1"); }
        }

        internal static Bitmap pd2
        {
            get { return (Bitmap)ResourceManager.GetObject("pd2"); }
        }

        internal static Bitmap pd3
        {
            get { return (Bitmap)ResourceManager.GetObject("pd3"); }
        }
    }
}
