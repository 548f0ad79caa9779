/*
 * Opens the DVD menu preview from the main window with real titles, and checks its paging, a click
 * on a title and continuous play. WithPreview arms a timer before pressing Preview, because the
 * click does not return until the modal dialog closes. The test body then runs from that timer on
 * the UI thread, and the dialog is closed from there too. Thumbnails finds the title pictures on
 * the menu canvas, and the tests read what plays from DvdMark_GetDuration.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using daltavik.client.DVDCreater;
using daltavik.Controls.ffPlayer;
using Xunit;

namespace DVDMaker.Tests
{
    /// <summary>The DVD menu preview, opened by the main window's Preview button (a modal dialog).</summary>
    public class PreviewTests
    {
        /// <summary>Adds the titles, presses Preview and runs the body while the dialog is up; then closes it.</summary>
        static void WithPreview(string[] files, Action<MainForm> setup, Action<Preview> body)
        {
            MainForm form = new MainForm();
            form.Show();
            form.AddFiles(files);
            setup(form);
            Exception error = null;
            // The assertions run inside the dialog's message loop, and a failure is caught there
            // so the dialog still closes.
            TestEnv.WhenShown<Preview>(preview =>
            {
                try { body(preview); } catch (Exception e) { error = e; }
                preview.Close();
            });
            TestEnv.Click(TestEnv.Find(form, "Preview"));
            // No save prompt on close; the body's exception is rethrown only after both windows
            // are gone, with its original stack kept by ExceptionDispatchInfo.
            ParamLists.CheckSaveProject = false;
            form.Close();
            if (error != null) ExceptionDispatchInfo.Capture(error).Throw();
        }

        /// <summary>The menu's thumbnails: the picture boxes whose Tag is "thumbnail|title".</summary>
        static PictureBox[] Thumbnails(Preview preview)
        {
            // Only picture boxes one level inside pic_main's own picture boxes count, and hidden
            // ones or those without a | in Tag are left out, so a page change shows in the visible
            // count.
            return preview.pic_main.Controls.OfType<PictureBox>().SelectMany(p => p.Controls.OfType<PictureBox>())
                .Where(p => p.Visible && Convert.ToString(p.Tag).Contains("|")).ToArray();
        }

        [Fact]
        public void SevenTitles_TwoPagesOfFourAndThree_OnTheCanvasWhereTheVideoPlays()
        {
            TestEnv.Setup();
            string[] files = Enumerable.Range(1, 7).Select(i => TestEnv.Video("page" + i + ".avi", 1)).ToArray();
            WithPreview(files, form => form.Controls.Find("txt_MenuText", true)[0].Text = "My DVD", preview =>
            {
                // Seven titles split four then three: MenuInfo holds one entry per page with that
                // page's title buttons.
                Assert.Equal(new[] { 4, 3 }, ParamLists.MenuInfo.Select(m => m.videoBTItem.Length));
                Assert.True(TestEnv.Pump(() => Thumbnails(preview).Length == 4));
                PictureBox canvas = (PictureBox)Thumbnails(preview)[0].Parent;
                Assert.Equal(preview.Player_Panel.Bounds, canvas.Bounds);
                Assert.Contains(canvas.Controls.OfType<Label>(), l => l.Text == "My DVD");

                TestEnv.Click(TestEnv.Find(preview, "Next"));
                Assert.True(TestEnv.Pump(() => Thumbnails(preview).Length == 3));
                // Sorted by path before comparing, since page5 to page7 sort in the order the
                // files were made.
                Assert.Equal(files.Skip(4), Thumbnails(preview).Select(p => Convert.ToString(p.Tag).Split('|')[1]).OrderBy(f => f));

                // On the last page the template's next button keeps the page: no error box comes up.
                List<string> errors = TestEnv.Answer("OK");
                // The template's next button is found by its AccessibleDescription, not by its
                // text.
                PictureBox next = canvas.Controls.OfType<PictureBox>().Single(p => p.AccessibleDescription.Contains("nextBtn"));
                TestEnv.Raise(next, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                TestEnv.Pump(() => errors.Count > 0, 1000);
                Assert.Empty(errors);
                // Fills the answer list so the answer timer, still running, clicks nothing later
                // in the test.
                errors.Add("");   // the answer is not wanted any more
                TestEnv.Click(TestEnv.Find(preview, "Previous"));
                Assert.True(TestEnv.Pump(() => Thumbnails(preview).Length == 4));
            });
        }

        [Fact]
        public void ClickingATrimmedTitle_PlaysItsClippedRange()
        {
            TestEnv.Setup();
            string a = TestEnv.Video("click-a.avi", 2), b = TestEnv.Video("click-b.avi", 5);
            WithPreview(new[] { a, b }, form => ParamLists.dicClipVideo[b] = "1|3", preview =>
            {
                Assert.True(TestEnv.Pump(() => Thumbnails(preview).Length == 2));
                // b is 5 s long but trimmed to 1|3, so the player gets 3 - 1 = 2 s, that is
                // 2000000 units.
                TestEnv.Raise(Thumbnails(preview).Single(p => Convert.ToString(p.Tag).EndsWith(b)), "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));

                Assert.True(preview.Player_Panel.Visible);
                Assert.Equal(2000000, NativeMethods.DvdMark_GetDuration());
            });
        }

        [Fact]
        public void PlayFromPageOne_PlaysTheNextTitleWhenTheFirstEnds()
        {
            TestEnv.Setup();
            string a = TestEnv.Video("play-a.avi", 1), b = TestEnv.Video("play-b.avi", 3);
            WithPreview(new[] { a, b }, form => { }, preview =>
            {
                Assert.True(TestEnv.Pump(() => Thumbnails(preview).Length == 2));
                PictureBox play = Thumbnails(preview)[0].Parent.Controls.OfType<PictureBox>().Single(p => p.AccessibleDescription.Contains("playBtn"));
                TestEnv.Raise(play, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 5, 5, 0));
                // The page's play button starts the first title; pumping until the duration
                // matches b shows that the preview went on to the next title by itself.
                Assert.Equal(ParamLists.dicTitle[a].m_Duration, NativeMethods.DvdMark_GetDuration());

                Assert.True(TestEnv.Pump(() => NativeMethods.DvdMark_GetDuration() == ParamLists.dicTitle[b].m_Duration));
                Assert.True(preview.Player_Panel.Visible);
            });
        }
    }
}
