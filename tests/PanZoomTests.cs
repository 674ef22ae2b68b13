/*
 * Drives the Set Pan/Zoom page through its private controls. It covers listing images by selection
 * mode, framing detected faces in the start and end frames, and the pan used when no face is
 * found. It also covers reporting bad events, saving keyframes, the Swap, Match, Next, Previous
 * and process-all buttons, the pixelate hint and mouse dragging. SetFrame places a frame by
 * setting a panel's left, top and width, then lets the panel work out its height; the checks show
 * that height follows 16:9, with 200 wide giving 113.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Montage;
using ScriptPortal.Vegas;
using tpp;
using Xunit;

public class PanZoomTests
{
    /// <summary>
    /// Widening by one pixel and back fires two resizes while ending at the same width, so the
    /// panel recalculates its height.
    /// </summary>
    static void Resize(TransParentPanel p)
    {
        p.Width = p.Width + 1;
        p.Width = p.Width - 1;
    }

    static void SetFrame(TransParentPanel p, int left, int top, int width)
    {
        p.MyLeft = left;
        p.MyTop = top;
        p.MyWidth = width;
        Resize(p);
    }

    /// <summary>
    /// within is a tolerance in pixels applied to each of the four values; 0 demands an exact
    /// match.
    /// </summary>
    static void AssertFrame(TransParentPanel p, int left, int top, int width, int height, int within)
    {
        Assert.InRange(p.MyLeft, left - within, left + within);
        Assert.InRange(p.MyTop, top - within, top + within);
        Assert.InRange(p.MyWidth, width - within, width + within);
        Assert.InRange(p.MyHeight, height - within, height + within);
    }

    [Fact]
    public void RefreshListsTheImagesOfEachMode()
    {
        Vegas vegas = Host.NewVegas();
        Track selected = vegas.Project.Tracks[0];
        Host.AddImage(selected, Host.Astronaut, true);
        // Missing files are still listed, since only the extension decides, and the extension
        // matches in any case, as b.PNG shows.
        Host.AddImage(selected, "/nowhere/b.PNG", false);
        Host.AddImage(selected, "/nowhere/notes.txt", true);
        VideoEvent noTakes = new VideoEvent(new Timecode(4000));
        noTakes.Selected = true;
        selected.Events.Add(noTakes);
        Track other = new VideoTrack();
        vegas.Project.Tracks.Add(other);
        Host.AddImage(other, Host.Astronaut, false);
        Host.AddImage(other, "/nowhere/c.tiff", true);

        using (Form window = Host.Open(vegas))
        {
            PanZoom page = Host.Page<PanZoom>(window, 0);
            ComboBox mode = Host.Get<ComboBox>(page, "cmbSelEvents");
            ListBox list = Host.Get<ListBox>(page, "lstEvents");
            // Mode 0 lists the selected image events on any track, mode 1 every image event on the
            // selected track, and mode 2 every image event in the project. notes.txt and the event
            // without takes never appear.
            string[][] expected = {
                new[] { "astronaut.jpg", "c.tiff" },
                new[] { "astronaut.jpg", "b.PNG" },
                new[] { "astronaut.jpg", "b.PNG", "astronaut.jpg", "c.tiff" } };
            for (int i = 0; i < 3; i++)
            {
                mode.SelectedIndex = i;
                Host.Get<Button>(page, "btnRefresh").PerformClick();
                Assert.Equal(expected[i], list.Items.Cast<string>());
                Assert.Equal(0, list.SelectedIndex);
            }
        }
    }

    [Fact]
    public void SelectingFindsTheFaceAndFramesIt()
    {
        using (Form window = Host.Open(Host.NewVegas(Host.Astronaut)))
        {
            PanZoom page = Host.Refreshed(window);

            Assert.Equal(1u, Host.Get<uint>(page, "TrimCount"));
            facereq.FACE face = Host.Get<facereq.FACE[]>(page, "TrimArray")[0];
            // These ranges put the face centre at about (224, 114) and its width at about 96 image
            // pixels, each within 8.
            Assert.InRange(face.xc, 216, 232);
            Assert.InRange(face.yc, 106, 122);
            Assert.InRange(face.w, 88, 104);
            foreach (string panel in new[] { "panelStart", "panelEnd" })
            {
                Assert.True(Host.Get<TransParentPanel>(page, panel).Visible);
                // Frame works in image pixels, so the detector's face centre can be tested against
                // it directly.
                Assert.True(Host.Frame(page, panel).Contains(face.xc, face.yc));
            }
        }
    }

    [Fact]
    public void ATurnedImageWithoutFacesGetsAPanAcrossItsLength()
    {
        // Rotate90 makes the 400 by 200 canvas show as 200 by 400, which is why the picture is
        // about twice as tall as it is wide.
        Vegas vegas = Host.NewVegas(Host.Compose(400, 200));
        ((VideoStream)vegas.Project.Tracks[0].Events[0].ActiveTake.MediaStream).Rotation = VideoOutputRotation.Rotate90;

        using (Form window = Host.Open(vegas))
        {
            PanZoom page = Host.Refreshed(window);
            PictureBox picture = Host.Get<PictureBox>(page, "pctPanZoom");

            Assert.Equal(0u, Host.Get<uint>(page, "TrimCount"));
            Assert.InRange(picture.Height, picture.Width * 2 - 2, picture.Width * 2 + 2);
            foreach (string panel in new[] { "panelStart", "panelEnd" })
            {
                TransParentPanel p = Host.Get<TransParentPanel>(page, panel);
                Assert.True(p.Visible);
                // Both frames are centred across the width to within a pixel, so the pan runs down
                // the long side.
                Assert.InRange(p.MyLeft + p.MyWidth / 2, picture.Width / 2 - 1, picture.Width / 2 + 1);
            }
        }
    }

    [Fact]
    public void ThreeFacesGetAPanFromTheFirstToTheLast()
    {
        // Astronauts at x 700, 1000 and 1300 on an 1800 by 512 canvas give three faces in a row.
        using (Form window = Host.Open(Host.NewVegas(Host.Compose(1800, 512, new Point(700, 0), new Point(1000, 0), new Point(1300, 0)))))
        {
            PanZoom page = Host.Refreshed(window);

            Assert.Equal(3u, Host.Get<uint>(page, "TrimCount"));
            // TrimArray is read only up to TrimCount, so the first three entries are the faces
            // that were found.
            int first = Host.Get<facereq.FACE[]>(page, "TrimArray").Take(3).Min(f => f.xc);
            RectangleF start = Host.Frame(page, "panelStart");
            RectangleF end = Host.Frame(page, "panelEnd");
            // Either frame may start the pan, so the check takes whichever frame centre is nearer
            // and requires it within 30 pixels of the leftmost face.
            float nearest = Math.Min(Math.Abs(start.X + start.Width / 2 - first), Math.Abs(end.X + end.Width / 2 - first));
            Assert.InRange(nearest, 0, 30);
        }
    }

    [Fact]
    public void SmallFacesAreLeftOutUnlessTheLargeImageIsScaled()
    {
        string image = Host.Compose(2048, 1024, new Point(700, 200));
        try
        {
            // Faces of 6% of the width or less are small: 122 pixels here, or 86 for a scaled image.
            Common.MinTrimPercent = 6;
            Common.ScaleLarge = false;
            using (Form window = Host.Open(Host.NewVegas(image)))
            {
                Assert.Equal(0u, Host.Get<uint>(Host.Refreshed(window), "TrimCount"));
            }

            Common.ScaleLarge = true;
            using (Form window = Host.Open(Host.NewVegas(image)))
            {
                PanZoom page = Host.Refreshed(window);
                Assert.Equal(1u, Host.Get<uint>(page, "TrimCount"));
                facereq.FACE face = Host.Get<facereq.FACE[]>(page, "TrimArray")[0];
                // The drawn offset (700, 200) plus the face's place in the astronaut, about (224,
                // 114), predicts (924, 314). This shows positions come back in full-size pixels
                // even when the scan was scaled.
                Assert.InRange(face.xc, 910, 940);
                Assert.InRange(face.yc, 300, 330);
            }
        }
        finally
        {
            Common.MinTrimPercent = 5;
            Common.ScaleLarge = true;
        }
    }

    [Fact]
    public void ARemovedEventOrAnUnreadableFileSaysSo()
    {
        string broken = Path.Combine(Path.GetTempPath(), "broken.jpg");
        // Writing text under a .jpg name gives an event whose file exists but cannot be read as an
        // image.
        File.WriteAllText(broken, "not an image");
        Vegas vegas = Host.NewVegas(Host.Astronaut, broken);

        using (Form window = Host.Open(vegas))
        {
            PanZoom page = Host.Refreshed(window);
            int dialogs = 0;
            Timer closer = new Timer();
            closer.Interval = 100;
            // A message box shown during the selection would hold the call below. This WinForms
            // timer ticks inside that box's message loop, closing and counting each form other
            // than the window.
            closer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != window).ToList())
                {
                    dialogs++;
                    f.Close();
                }
            };
            closer.Start();
            // A small frame is set first so the pixelate label is showing before the move; the
            // check below then sees it hidden.
            SetFrame(Host.Get<TransParentPanel>(page, "panelStart"), 100, 100, 80);
            Host.Select(page, 1);
            closer.Stop();

            Assert.Equal(1, dialogs);
            Assert.False(Host.Get<TransParentPanel>(page, "panelStart").Visible);
            Assert.False(Host.Get<Label>(page, "lblPix").Visible);
            // The picture box is left holding a 1 by 1 image after the failed load.
            Assert.Equal(new Size(1, 1), Host.Get<PictureBox>(page, "pctPanZoom").Image.Size);

            // The list still holds the removed event, so selecting it reports the removal rather
            // than loading it.
            vegas.Project.Tracks[0].Events.RemoveAt(0);
            Host.Select(page, 0);
            Assert.Contains("has been removed", Host.Get<Label>(page, "lblInfo").Text);
        }
    }

    static double Side(VideoMotionVertex a, VideoMotionVertex b)
    {
        return Math.Sqrt(Math.Pow(b.X - a.X, 2) + Math.Pow(b.Y - a.Y, 2));
    }

    [Fact]
    public void SaveWritesTwoTurnedKeyframesThatComeBackOnSelection()
    {
        Vegas vegas = Host.NewVegas(Host.Astronaut, Host.Astronaut);
        VideoEvent evnt = (VideoEvent)vegas.Project.Tracks[0].Events[0];
        try
        {
            // This is turned on so the save must carry it to the event's ReduceInterlace.
            Common.ReduceInterlaceFlicker = true;
            using (Form window = Host.Open(vegas))
            {
                PanZoom page = Host.Refreshed(window);
                TransParentPanel start = Host.Get<TransParentPanel>(page, "panelStart");
                TransParentPanel end = Host.Get<TransParentPanel>(page, "panelEnd");
                double scale = Host.Get<double>(page, "ImPAR");
                SetFrame(start, 100, 50, 200);
                SetFrame(end, 150, 150, 320);
                Host.Get<NumericUpDown>(page, "numGreen").Value = 30;
                Host.Get<NumericUpDown>(page, "numRed").Value = 90;
                // numGreen drives the start frame's turn and numRed the end frame's, as the
                // keyframe rotations below show.
                Assert.Equal(30, start.Rotate);

                // Saved twice, the second time over the keyframes of the first.
                Host.Get<Button>(page, "btnSave").PerformClick();
                // The second save replaces the keyframes of the first, leaving two rather than
                // four.
                Host.Get<Button>(page, "btnSave").PerformClick();

                VideoMotionKeyframes keyframes = evnt.VideoMotion.Keyframes;
                Assert.Equal(2, keyframes.Count);
                Assert.Equal(0, keyframes[0].Position.Milliseconds);
                Assert.Equal(4000, keyframes[1].Position.Milliseconds);
                Assert.Equal(Math.PI / 6, keyframes[0].Rotation, 6);
                // The spinners' 30 and 90 degrees are stored as π/6 and π/2 radians.
                Assert.Equal(Math.PI / 2, keyframes[1].Rotation, 6);
                Assert.Equal(200 / scale, Side(keyframes[0].TopLeft, keyframes[0].TopRight), 0);
                // Heights follow 16:9 of the widths, 200 × 9 / 16 = 112.5 and 320 × 9 / 16 = 180,
                // all divided by ImPAR into image pixels.
                Assert.Equal(112.5 / scale, Side(keyframes[0].TopLeft, keyframes[0].BottomLeft), 0);
                Assert.Equal(320 / scale, Side(keyframes[1].TopLeft, keyframes[1].TopRight), 0);
                Assert.Equal(180 / scale, Side(keyframes[1].TopLeft, keyframes[1].BottomLeft), 0);
                // The start frame's centre x is 100 + 200 / 2 = 200 in page pixels.
                Assert.Equal(200 / scale, (keyframes[0].TopLeft.X + keyframes[0].BottomRight.X) / 2, 0);
                Assert.True(evnt.ReduceInterlace);

                Host.Select(page, 1);
                Assert.Equal(0, start.Rotate);
                Host.Select(page, 0);
                // Coming back rebuilds the frames and spinners from the saved keyframes; 112.5
                // returns as 113, inside the 2-pixel tolerance.
                AssertFrame(start, 100, 50, 200, 113, 2);
                AssertFrame(end, 150, 150, 320, 180, 2);
                Assert.Equal(30, Host.Get<NumericUpDown>(page, "numGreen").Value);
                Assert.Equal(90, Host.Get<NumericUpDown>(page, "numRed").Value);
            }
        }
        finally
        {
            Common.ReduceInterlaceFlicker = false;
        }
    }

    [Fact]
    public void SaveAndNextAndSaveAndPreviousSaveBeforeTheyMove()
    {
        Vegas vegas = Host.NewVegas(Host.Astronaut, Host.Astronaut);
        using (Form window = Host.Open(vegas))
        {
            PanZoom page = Host.Refreshed(window);
            ListBox list = Host.Get<ListBox>(page, "lstEvents");

            // Next saves the current event before moving, which gives event 0 its two keyframes.
            // ReduceInterlace stays false because that setting is off by default.
            Host.Get<Button>(page, "btnNext").PerformClick();
            Assert.Equal(1, list.SelectedIndex);
            Assert.Equal(2, ((VideoEvent)vegas.Project.Tracks[0].Events[0]).VideoMotion.Keyframes.Count);
            Assert.False(((VideoEvent)vegas.Project.Tracks[0].Events[0]).ReduceInterlace);

            Host.Get<Button>(page, "btnPrev").PerformClick();
            Assert.Equal(0, list.SelectedIndex);
            Assert.Equal(2, ((VideoEvent)vegas.Project.Tracks[0].Events[1]).VideoMotion.Keyframes.Count);
        }
    }

    [Fact]
    public void MatchCopiesTheStartAndSwapExchangesStartAndEnd()
    {
        using (Form window = Host.Open(Host.NewVegas(Host.Astronaut)))
        {
            PanZoom page = Host.Refreshed(window);
            TransParentPanel start = Host.Get<TransParentPanel>(page, "panelStart");
            TransParentPanel end = Host.Get<TransParentPanel>(page, "panelEnd");
            // With 16:9 heights the start is 160 by 90 at (10, 20) and the end is 240 by 135 at
            // (200, 100).
            SetFrame(start, 10, 20, 160);
            SetFrame(end, 200, 100, 240);
            Host.Get<NumericUpDown>(page, "numGreen").Value = 15;
            Host.Get<NumericUpDown>(page, "numRed").Value = -20;

            Host.Get<Button>(page, "btnSwap").PerformClick();
            // Swap exchanges both frames and both spinner values exactly.
            AssertFrame(start, 200, 100, 240, 135, 0);
            AssertFrame(end, 10, 20, 160, 90, 0);
            Assert.Equal(-20, Host.Get<NumericUpDown>(page, "numGreen").Value);
            Assert.Equal(15, Host.Get<NumericUpDown>(page, "numRed").Value);

            // Match then copies the start, which is now the former end, onto the end, including
            // its 15-degree turn.
            Host.Get<Button>(page, "btnMatch").PerformClick();
            AssertFrame(end, 200, 100, 240, 135, 0);
            Assert.Equal(15, end.Rotate);
        }
    }

    [Fact]
    public void ProcessAllSavesEveryListedImage()
    {
        // One image has a face and one 300 by 200 gray image has none, so events with and without
        // faces both get saved.
        Vegas vegas = Host.NewVegas(Host.Astronaut, Host.Compose(300, 200));
        using (Form window = Host.Open(vegas))
        {
            PanZoom page = Host.Refreshed(window);
            Host.Get<Button>(page, "btnDoAll").PerformClick();

            foreach (VideoEvent evnt in vegas.Project.Tracks[0].Events)
            {
                Assert.Equal(2, evnt.VideoMotion.Keyframes.Count);
            }
            Assert.False(Host.Get<ProgressBar>(page, "pbAll").Visible);
        }
    }

    [Fact]
    public void ASmallFrameShowsItsPixelateIconAndADoubleClickWidensIt()
    {
        using (Form window = Host.Open(Host.NewVegas(Host.Astronaut)))
        {
            PanZoom page = Host.Refreshed(window);
            TransParentPanel start = Host.Get<TransParentPanel>(page, "panelStart");
            PictureBox icon = Host.Get<PictureBox>(page, "pctGreenPix");
            int pixWidth = Host.Get<int>(page, "pixWidth");
            // A frame 80 wide is small enough to show the pixelate icon and label.
            SetFrame(start, 100, 100, 80);
            Assert.True(icon.Visible);
            Assert.True(Host.Get<Label>(page, "lblPix").Visible);

            // OnDoubleClick is protected, so it is invoked by reflection instead of by a real
            // click.
            Host.Call(icon, "OnDoubleClick", EventArgs.Empty);

            Assert.Equal(pixWidth, start.MyWidth);
            // The frame grows to pixWidth with a 16:9 height rounded to whole pixels.
            Assert.Equal(Math.Round(pixWidth * 9 / 16.0), start.MyHeight);
            // The centre stays put: 100 + 80 / 2 = 140 across and 100 + 45 / 2 = 122.5 down, each
            // within a pixel.
            Assert.InRange(start.MyLeft + start.MyWidth / 2, 139, 141);
            Assert.InRange(start.MyTop + start.MyHeight / 2, 121, 123);
            Assert.False(icon.Visible);
            Assert.Equal(0, start.DepixelateWidth);
        }
    }

    [Fact]
    public void TheMouseMovesTheFrameUnderItAndSizesItByItsEdgeInShape()
    {
        using (Form window = Host.Open(Host.NewVegas(Host.Astronaut)))
        {
            PanZoom page = Host.Refreshed(window);
            TransParentPanel start = Host.Get<TransParentPanel>(page, "panelStart");
            TransParentPanel end = Host.Get<TransParentPanel>(page, "panelEnd");
            // The start spans 20 to 120 across, and the end spans 200 to 360 across and 150 to 240
            // down.
            SetFrame(start, 20, 20, 100);
            SetFrame(end, 200, 150, 160);

            // The picture hands the mouse to the frame under it.
            PictureBox picture = Host.Get<PictureBox>(page, "pctPanZoom");
            // The point (280, 195) lies only inside the end frame, so the move of (10, 5) shifts
            // that frame alone.
            Drag(picture, new Point(280, 195), new Point(290, 200));
            AssertFrame(end, 210, 155, 160, 90, 0);
            AssertFrame(start, 20, 20, 100, 56, 0);

            // x 370 is now the end frame's right edge (210 + 160), so this drag sizes the frame
            // instead of moving it. Making it 20 wider gives 180 by 101, and the top goes from 155
            // to 150 so the vertical centre stays near 200.
            Drag(picture, new Point(370, 200), new Point(390, 200));
            AssertFrame(end, 210, 150, 180, 101, 0);
        }
    }

    static void Drag(Control picture, Point from, Point to)
    {
        // Down, move and up are called in that order on the protected handlers, all with the left
        // button; the move carries no click count.
        Host.Call(picture, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
        Host.Call(picture, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
        Host.Call(picture, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
    }
}
