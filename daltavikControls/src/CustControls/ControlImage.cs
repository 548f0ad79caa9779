using System.Drawing;

namespace CustControls
{
    /// <summary>
    /// 按钮位图：正常，鼠标经过，鼠标按下，不可用（NewRadioButton 选中状态的图片）
    /// </summary>
    public class ControlImageA
    {
        public Bitmap Normal { get; set; }
        public Bitmap MouseOn { get; set; }
        public Bitmap MouseDown { get; set; }
        public Bitmap Disabled { get; set; }
    }

    /// <summary>
    /// NewRadioButton 未选中状态的图片，与 ControlImageA 同形
    /// </summary>
    public class ControlImageB : ControlImageA
    {
    }
}
