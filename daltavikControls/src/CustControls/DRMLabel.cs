using System.Windows.Forms;

namespace CustControls
{
    /// <summary>
    /// 皮肤窗体上的标签（Clip、Preview）
    /// </summary>
    public class DRMLabel : Label
    {
    }
}
