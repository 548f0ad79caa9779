/*
 * Drives the main window through adding titles, saving and reopening a project, and closing with
 * unsaved changes. Each test starts with TestEnv.Setup, which empties the shared ParamLists state,
 * and checks results in those static lists as well as in the window. Message boxes are answered
 * ahead of time with TestEnv.Answer, in the order the program shows them.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using daltavik.client.DVDCreater;
using daltavik.Controls;
using Xunit;

namespace DVDMaker.Tests
{
    /// <summary>The main window, created directly as behind a passed licence check.</summary>
    public class MainFormTests
    {
        static MainForm Open()
        {
            // Show plus one DoEvents lets the form load before the test touches it; with
            // MainForm.DvepFilePath set beforehand, the form opens that project.
            MainForm form = new MainForm();
            form.Show();
            Application.DoEvents();
            return form;
        }

        [Fact]
        public void AddMedia_ListsTitlesWithDurationAndFrames_AndRefusesNonMediaAndDuplicates()
        {
            TestEnv.Setup();
            string a = TestEnv.Video("add-a.avi", 3), b = TestEnv.Video("add-b.avi", 4);
            string bad = Path.Combine(TestEnv.Root, "bad.avi");
            File.WriteAllText(bad, "no video here");
            MainForm form = Open();
            // One answer for each refused file: bad.avi holds no media, and the second a repeats a
            // listed title.
            var seen = TestEnv.Answer("OK", "OK");

            form.AddFiles(new[] { a, b, bad, a });

            Assert.Equal(new[] { a, b }, ParamLists.dicTitleString);
            // m_Duration counts 1000000 per second here: the 3 s clip reads as about 3000000,
            // within one 10 fps frame.
            Assert.InRange(ParamLists.dicTitle[a].m_Duration, 2900000, 3100000);
            Assert.True(File.Exists(ParamLists.listThumbnail[1]));
            CustomMenuItem item = form.Controls.Find(b, true).OfType<CustomMenuItem>().Single();
            Assert.Equal(4.0, item.FileDuration, 0);
            Assert.Contains("not a media file", seen[0]);
            Assert.Contains("already in the list", seen[1]);
            // Frame pictures are made in the background, so the UI thread is pumped for up to 60 s
            // until both titles have a folder in DicFilePic.
            Assert.True(TestEnv.Pump(() => ParamLists.DicFilePic.ContainsKey(a) && ParamLists.DicFilePic.ContainsKey(b), 60000));
            Assert.True(File.Exists(Path.Combine(ParamLists.DicFilePic[a], "1.bmp")));
            // Cleared so Close does not stop at the save prompt that the third test covers.
            ParamLists.CheckSaveProject = false;
            form.Close();
        }

        [Fact]
        public void SaveThenOpen_RestoresTitlesClipRangeMusicAndText()
        {
            TestEnv.Setup();
            string a = TestEnv.Video("save-a.avi", 3), music = TestEnv.Media("music.mp3", "-f lavfi -i sine=duration=2");
            string project = Path.Combine(TestEnv.Root, "p.dvep");
            MainForm form = Open();
            form.AddFiles(new[] { a });
            ParamLists.dicClipVideo[a] = "1|2";
            MediaItem item = ParamLists.dicMediaItem[a];
            item.AudioStreamIndex = 1;
            ParamLists.dicMediaItem[a] = item;
            ParamLists.musicPath = music;
            form.Controls.Find("txt_MenuText", true)[0].Text = "My DVD";
            Assert.True(form.SaveProject(project));
            form.Close();

            // The shared lists are emptied, so everything checked below comes from reading p.dvep
            // back.
            TestEnv.Setup();
            MainForm.DvepFilePath = project;
            form = Open();

            Assert.Equal(new[] { a }, ParamLists.dicTitleString);
            Assert.Equal("1|2", ParamLists.dicClipVideo[a]);
            Assert.Equal(music, ParamLists.musicPath);
            Assert.Equal("My DVD", form.Controls.Find("txt_MenuText", true)[0].Text);
            CustomMenuItem restored = form.Controls.Find(a, true).OfType<CustomMenuItem>().Single();
            // The clip range 1|2 restores as a 1 s title, and stream index 1 shows as the
            // one-based label Audio 2.
            Assert.Equal(1, restored.FileDuration);
            Assert.Equal("Audio 2", restored.AudioStreamBtn.Text);
            Assert.False(ParamLists.CheckSaveProject);
            form.Close();
        }

        [Fact]
        public void Closing_WithChanges_AsksToSave_CancelKeepsNoDiscardsYesSaves()
        {
            TestEnv.Setup();
            MainForm form = Open();
            ParamLists.CheckSaveProject = true;
            TestEnv.Answer("Cancel");
            form.Close();
            Assert.False(form.IsDisposed);

            TestEnv.Answer("No");
            form.Close();
            Assert.True(form.IsDisposed);

            form = Open();
            ParamLists.CheckSaveProject = true;
            // Yes saves to the current project path, so a path is set first and the file must
            // exist once the window is gone.
            MainForm.DvepFilePath = Path.Combine(TestEnv.Root, "closing.dvep");
            TestEnv.Answer("Yes");
            form.Close();
            Assert.True(form.IsDisposed);
            Assert.True(File.Exists(MainForm.DvepFilePath));
        }
    }
}
