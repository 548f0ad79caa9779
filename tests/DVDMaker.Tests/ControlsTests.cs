using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using daltavik.Controls;
using daltavik.Controls.EditControls;
using Xunit;

namespace DVDMaker.Tests
{
    /// <summary>
    /// The controls library: the side bar's layout, the radio button, the audio stream menu of a title, the seek bar.
    /// </summary>
    public class ControlsTests
    {
        [Fact]
        public void SideBar_OpeningAnItem_GivesItTheRestAndCollapsesTheOthers()
        {
            CustomSideBar sideBar = new CustomSideBar();
            CustomSideBarItem a = new CustomSideBarItem(), b = new CustomSideBarItem(), c = new CustomSideBarItem();
            sideBar.AddSideBarItem(a, b, c);
            int h = a.Parent.Height;

            // The first bar opens: the rest of the panel less two collapsed bars (20 px) and 2 px.
            Assert.Equal(new[] { h - 42, 20, 20 }, new[] { a.Height, b.Height, c.Height });
            Assert.Equal(new[] { 0, h - 42, h - 22 }, new[] { a.Top, b.Top, c.Top });

            // Clicking b's header opens b and closes a; the bars stay stacked in order.
            b.Controls.OfType<Button>().Single().PerformClick();
            Assert.True(b.IsExpand);
            Assert.False(a.IsExpand);
            Assert.Equal(new[] { 20, h - 42, 20 }, new[] { a.Height, b.Height, c.Height });
            Assert.Equal(new[] { 0, 20, h - 22 }, new[] { a.Top, b.Top, c.Top });

            // A wider panel widens every bar with it (1 px inset on each side).
            sideBar.Width += 60;
            Assert.Equal(new[] { a.Parent.Width - 2, a.Parent.Width - 2, a.Parent.Width - 2 }, new[] { a.Width, b.Width, c.Width });
        }

        [Fact]
        public void RadioButton_DrawsItsText_AndPaintsEachStateWithoutItsImages()
        {
            NewRadioButton radio = new NewRadioButton { Text = "PAL", Size = new Size(80, 24), BackColor = Color.White };
            Bitmap bmp = new Bitmap(80, 24);
            // Hovered, disabled and checked with no image sets, then an unchecked set without its normal image.
            TestEnv.Raise(radio, "OnMouseEnter", System.EventArgs.Empty);
            radio.DrawToBitmap(bmp, new Rectangle(0, 0, 80, 24));
            radio.Enabled = false;
            radio.DrawToBitmap(bmp, new Rectangle(0, 0, 80, 24));
            radio.Enabled = true;
            TestEnv.Raise(radio, "OnMouseLeave", System.EventArgs.Empty);
            radio.Checked = true;
            radio.DrawToBitmap(bmp, new Rectangle(0, 0, 80, 24));
            radio.Checked = false;
            radio.UnCheckRadioBtn = new CustControls.ControlImageB();
            radio.DrawToBitmap(bmp, new Rectangle(0, 0, 80, 24));

            // The text stands right of the 21 px image column.
            Assert.Contains(Enumerable.Range(21 * 24, 59 * 24), i => bmp.GetPixel(i / 24, i % 24).GetBrightness() < 0.5);
        }

        [Fact]
        public void AudioStreamMenu_WritesTheChoiceIntoTheMediaItem()
        {
            CustomMenuItem item = new CustomMenuItem();
            MediaItem media = new MediaItem();
            media.FileName = "movie.avi";
            item.ItemConfigInfos.MediaItemInfo = media;
            item.SetAudioStreamArr(new Dictionary<int, string> { { 0, "English" }, { 1, "French" } }, 0);
            ContextMenuStrip menu = (ContextMenuStrip)typeof(CustomMenuItem)
                .GetField("cmsAudioStreamSelect", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(item);
            ToolStripMenuItem mute = (ToolStripMenuItem)menu.Items[0], french = (ToolStripMenuItem)menu.Items[2];
            int changes = 0;
            item.MediaItemInfoChanged += delegate { changes++; };

            french.PerformClick();
            Assert.Equal(0, item.ItemConfigInfos.MediaItemInfo.AudioDisable);
            Assert.Equal(1, item.ItemConfigInfos.MediaItemInfo.AudioStreamIndex);
            Assert.Equal("French", item.AudioStreamBtn.Text);

            mute.PerformClick();
            Assert.Equal(1, item.ItemConfigInfos.MediaItemInfo.AudioDisable);
            Assert.False(french.Checked);
            Assert.Equal(2, changes);

            // An audio file is not muted: the check is undone and nothing changes.
            french.PerformClick();
            media = item.ItemConfigInfos.MediaItemInfo;
            media.FileName = "song.mp3";
            item.ItemConfigInfos.MediaItemInfo = media;
            mute.PerformClick();
            Assert.False(mute.Checked);
            Assert.True(french.Checked);
            Assert.Equal(0, item.ItemConfigInfos.MediaItemInfo.AudioDisable);
            Assert.Equal(3, changes);
        }

        [Theory]
        [InlineData(194, 10)]
        [InlineData(-5, 0)]
        [InlineData(450, 20)]
        public void ProgressBar_Click_GivesTheSecondUnderThePointer(int x, int second)
        {
            // Clip's seek bar: 403 wide, a 15 px thumb, a 20 s title: second = 20 * x / 388.
            daltavik.Controls.ProgressBar bar = new daltavik.Controls.ProgressBar { BtnRect = new Rectangle(0, 0, 15, 15), Size = new Size(403, 15), VideoSecond = 20 };
            int raised = -1;
            bool isMove = false;
            bar.ScollLactionChange += delegate(int value) { raised = value; isMove = bar.IsMove; };

            MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, x, 7, 0);
            TestEnv.Raise(bar, "OnMouseDown", press);
            TestEnv.Raise(bar, "OnMouseUp", press);

            Assert.Equal(second, raised);
            Assert.True(isMove);
            Assert.Equal(second, bar.CurrentSecond);
            Assert.Equal(second * 388 / 20, bar.BtnRect.Left);
        }
    }
}
