using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using daltavik.client.DVDCreater;
using daltavik.Controls;
using daltavik.Controls.ffPlayer;
using Xunit;

namespace DVDMaker.Tests
{
    /// <summary>Trim a title: MainForm's Trim opens Clip; the range is set with the seek bar, Pause and Set Start/Set End.</summary>
    public class ClipTests
    {
        /// <summary>The video added to a new main window, its row clicked and Trim pressed; steps drive Clip while it shows.</summary>
        static CustomMenuItem Trim(MainForm form, string video, Action<Clip> steps)
        {
            form.Show();
            form.AddFiles(new[] { video });
            // Each title's row is named by its file path. Clicking the row selects it, and Trim
            // then acts on that selected row.
            CustomMenuItem item = form.Controls.Find(video, true).OfType<CustomMenuItem>().Single();
            ((CustomMenu)item.Parent).Ca_MouseClick(item, new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
            // Registered before the click, since the steps have to run while Clip is open.
            TestEnv.WhenShown(steps);
            TestEnv.Click(TestEnv.Find(form, "Trim"));
            return item;
        }

        /// <summary>A click on the seek bar at the second, then Pause.</summary>
        static void SeekAndPause(Clip clip, int second)
        {
            daltavik.Controls.ProgressBar bar = (daltavik.Controls.ProgressBar)clip.Controls.Find("progressBar", true)[0];
            // The button can travel only the bar's width less its own, so seconds map onto that
            // span.
            int range = bar.Width - bar.BtnRect.Width;
            // Rounds second * range / VideoSecond up: for 5 s, a 290-pixel range and a 20 s bar,
            // (1450 + 19) / 20 = 73, not 72.
            MouseEventArgs e = new MouseEventArgs(MouseButtons.Left, 1, (second * range + bar.VideoSecond - 1) / bar.VideoSecond, 7, 0);
            TestEnv.Raise(bar, "OnMouseDown", e);
            TestEnv.Raise(bar, "OnMouseUp", e);
            TestEnv.Click(TestEnv.Find(clip, "Pause"));
        }

        [Fact]
        public void Ok_RecordsTheRange_AndMakesTheThumbnailAndFramesOfItsStart()
        {
            TestEnv.Setup();
            string video = TestEnv.Video("clip-a.avi", 20);
            string at5 = TestEnv.Media("clip-a-5s.bmp", "-ss 5 -i \"" + video + "\" -frames:v 1");
            MainForm form = new MainForm();
            string oldThumbnail = null;
            System.Drawing.Image oldImage = null;
            // Different starting values, so the check that both are equal fails if the steps never
            // ran.
            long pressedAt = -1, draggedAt = -2;

            CustomMenuItem item = Trim(form, video, clip =>
            {
                // Taken before OK so the asserts below can show that both were replaced.
                oldThumbnail = ParamLists.dicTitle[video].m_Thumbnail;
                oldImage = ParamLists.DicTitleImage[video];
                // Pressing the start marker while the title plays pauses it.
                Control marker = clip.Controls.Find("LeftButtom_IB", true)[0];
                MouseEventArgs press = new MouseEventArgs(MouseButtons.Left, 1, 2, 2, 0);
                TestEnv.Raise(marker, "OnMouseDown", press);
                pressedAt = NativeMethods.DvdMark_GetCurrentTime();
                // Two reads 300 ms apart give the same time only if the press really paused
                // playback.
                System.Threading.Thread.Sleep(300);
                draggedAt = NativeMethods.DvdMark_GetCurrentTime();
                TestEnv.Raise(marker, "OnMouseUp", press);
                SeekAndPause(clip, 5);
                TestEnv.Click(TestEnv.Find(clip, "Set Start"));
                SeekAndPause(clip, 12);
                TestEnv.Click(TestEnv.Find(clip, "Set End"));
                TestEnv.Click(TestEnv.Find(clip, "OK"));
            });

            Assert.Equal(pressedAt, draggedAt);
            // 12 - 5 seconds.
            Assert.Equal(7, item.FileDuration);
            // The worker makes the thumbnail, then the frames (7 s at 10 a second, in place of the first 30 s).
            Assert.True(TestEnv.Pump(() => ParamLists.dicTitle[video].m_Thumbnail != oldThumbnail, 30000));
            Assert.True(TestEnv.Pump(() => ParamLists.DicFilePic.ContainsKey(video) && File.Exists(Path.Combine(ParamLists.DicFilePic[video], "70.bmp")), 30000));
            // Frames stop at the clip's length: 70 is 7 s at 10 a second.
            Assert.False(File.Exists(Path.Combine(ParamLists.DicFilePic[video], "71.bmp")));
            string thumbnail = ParamLists.dicTitle[video].m_Thumbnail;
            // The new thumbnail must match the frame captured with -ss 5, which is the clip's
            // start.
            Assert.Equal(File.ReadAllBytes(at5), File.ReadAllBytes(thumbnail));
            Assert.Equal(thumbnail, item.ThumbnailPath);
            Assert.Equal(new[] { thumbnail }, ParamLists.listThumbnail);
            Assert.NotSame(oldImage, ParamLists.DicTitleImage[video]);
            // The range is kept as "start|end" in seconds.
            Assert.Equal("5|12", ParamLists.dicClipVideo[video]);
            Assert.Equal(7L, ParamLists.dicDuration[video]);
            Assert.True(ParamLists.CheckSaveProject);
            // Cleared so Close below does not bring up the save question.
            ParamLists.CheckSaveProject = false;
            form.Close();
        }

        [Fact]
        public void Ok_WithStartEqualToEnd_ShowsTheMessage_AndCancelKeepsTheTitleAsItWas()
        {
            TestEnv.Setup();
            string video = TestEnv.Video("clip-zero.avi", 20);
            MainForm form = new MainForm();
            // One answer for the one message box that the zero-length OK brings up.
            var seen = TestEnv.Answer("OK");
            bool staysOpen = false;

            CustomMenuItem item = Trim(form, video, clip =>
            {
                SeekAndPause(clip, 5);
                TestEnv.Click(TestEnv.Find(clip, "Set Start"));
                // No seek in between, so the end falls on the start and the length is 0.
                TestEnv.Click(TestEnv.Find(clip, "Set End"));
                TestEnv.Click(TestEnv.Find(clip, "OK"));
                // Read before Cancel, since the refused OK must leave the dialog open.
                staysOpen = clip.Visible;
                TestEnv.Click(TestEnv.Find(clip, "Cancel"));
            });

            Assert.Contains("The length of clip is 0", seen.Single());
            Assert.True(staysOpen);
            Assert.False(ParamLists.dicClipVideo.ContainsKey(video));
            Assert.Equal(20, item.FileDuration, 0);
            ParamLists.CheckSaveProject = false;
            form.Close();
        }
    }
}
