/*
 * Checks the window as a whole and one geometry routine of Common. The command opens three pages
 * on About and writes a log beside the assembly, and saved preferences come back from a config
 * file on the next open. MatchAspect reshapes keyframes to the output's shape. Settings live in
 * static members of Common that last from one test to the next, so tests that change them restore
 * the defaults in finally blocks.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Montage;
using ScriptPortal.Vegas;
using Xunit;

public class MontageFormTests
{
    [Fact]
    public void CommandOpensThreePagesWithAboutFirstAndStartsTheLog()
    {
        string log = Path.ChangeExtension(typeof(MontageForm).Assembly.Location, ".log");
        // Deleting the log first means the final check proves that this run wrote it.
        File.Delete(log);

        using (Form window = Host.Open(Host.NewVegas()))
        {
            TabControl tabs = Host.Get<TabControl>(Host.Montage(window), "tabControl1");
            Assert.Equal(new[] { "Set Pan/Zoom", "Preferences", "About" }, tabs.TabPages.Cast<TabPage>().Select(p => p.Text));
            // Index 2 is About, so the window starts on that page.
            Assert.Equal(2, tabs.SelectedIndex);
            Assert.Equal(0, Common.IsFull);

            About about = (About)tabs.TabPages[2].Controls[0];
            Assert.Equal("This copy is unregistered.", Host.Get<Label>(about, "lblRegistration").Text);
            Assert.Equal("Version " + typeof(MontageForm).Assembly.GetName().Version, Host.Get<Label>(about, "lblVersion").Text);
        }
        Assert.Contains("Version: ", File.ReadAllText(log));
    }

    [Fact]
    public void PreferencesSavedComeBackOnTheNextStart()
    {
        string config = Path.ChangeExtension(typeof(MontageForm).Assembly.Location, ".config");
        try
        {
            using (Form window = Host.Open(Host.NewVegas()))
            {
                Preferences page = Host.Page<Preferences>(window, 1);
                Host.Get<CheckBox>(page, "chkDrawFoundFaces").Checked = true;
                Host.Get<NumericUpDown>(page, "numPixZoom").Value = 35;
                // numScan3 feeds the third slot of Common.sScan, as the later check against {2, 3,
                // 0, 0} shows.
                Host.Get<NumericUpDown>(page, "numScan3").Value = 0;
                Host.Get<Button>(page, "btnFacesColor").BackColor = Color.Blue;
                Host.Get<Button>(page, "btnSave").PerformClick();
            }
            // Save updates Common at once, not only the file.
            Assert.True(Common.DrawFoundFaces);

            // A new start: the settings are the defaults until the file is read.
            Common.DrawFoundFaces = false;
            Common.PixZoom = 20;
            Common.sScan[2] = 4;
            Common.DrawFacesColor = Color.Yellow;
            // Opening again must read the config file and replace the values overwritten above.
            using (Form window = Host.Open(Host.NewVegas()))
            {
                Preferences page = Host.Page<Preferences>(window, 1);
                Assert.True(Host.Get<CheckBox>(page, "chkDrawFoundFaces").Checked);
                Assert.Equal(35, Host.Get<NumericUpDown>(page, "numPixZoom").Value);
                Assert.Equal(new[] { 2, 3, 0, 0 }, Common.sScan);
                Assert.Equal(Color.Blue.ToArgb(), Common.DrawFacesColor.ToArgb());
            }
        }
        finally
        {
            // Removing the file and restoring these defaults keeps later tests from starting with
            // the saved preferences.
            File.Delete(config);
            Common.DrawFoundFaces = false;
            Common.PixZoom = 20;
            Common.sScan = new[] { 2, 3, 4, 0 };
            Common.DrawFacesColor = Color.Yellow;
        }
    }

    [Fact]
    public void MatchAspectGivesEveryKeyframeTheOutputShapeKeepingCentreAndAngle()
    {
        // 720x576 at pixel aspect 1.4568 shows 16:9 at about 1.82.
        Vegas vegas = Host.NewVegas(Host.Astronaut);
        vegas.Project.Video.Width = 720;
        vegas.Project.Video.Height = 576;
        vegas.Project.Video.PixelAspectRatio = 1.4568;
        // No window is opened in this test, so the project is handed to Common.cVegas directly.
        Common.cVegas = vegas;
        VideoEvent evnt = (VideoEvent)vegas.Project.Tracks[0].Events[0];
        VideoMotionKeyframes keyframes = evnt.VideoMotion.Keyframes;
        keyframes.Add(new VideoMotionKeyframe(new Timecode(4000)));
        // Keyframe 1 gets a 200 by 300 box centred on (200, 250), then a turn of 30 degrees.
        keyframes[1].Bounds = new VideoMotionBounds(new VideoMotionVertex(100, 100), new VideoMotionVertex(300, 100),
            new VideoMotionVertex(300, 400), new VideoMotionVertex(100, 400));
        keyframes[1].RotateBy(Math.PI / 6);

        Common.MatchAspect(evnt);

        Assert.Equal(2, keyframes.Count);
        for (int i = 0; i < 2; i++)
        {
            VideoMotionKeyframe kf = keyframes[i];
            double width = Math.Sqrt(Math.Pow(kf.TopRight.X - kf.TopLeft.X, 2) + Math.Pow(kf.TopRight.Y - kf.TopLeft.Y, 2));
            double height = Math.Sqrt(Math.Pow(kf.BottomLeft.X - kf.TopLeft.X, 2) + Math.Pow(kf.BottomLeft.Y - kf.TopLeft.Y, 2));
            // The expected ratio is 720 × 1.4568 / 576 = 1048.896 / 576 = 1.821, checked to three
            // decimals on both keyframes.
            Assert.Equal(720 * 1.4568 / 576, width / height, 3);
        }
        // The first keyframe keeps its own centre; only its shape changes.
        Assert.Equal(256, (keyframes[0].TopLeft.X + keyframes[0].BottomRight.X) / 2, 2);
        // The centre (200, 250) and the 30-degree turn set above must survive the reshape.
        Assert.Equal(200, (keyframes[1].TopLeft.X + keyframes[1].BottomRight.X) / 2, 2);
        Assert.Equal(250, (keyframes[1].TopLeft.Y + keyframes[1].BottomRight.Y) / 2, 2);
        Assert.Equal(Math.PI / 6, keyframes[1].Rotation, 6);
    }
}
