/*
 * Lists image events from the Vegas project, shows the chosen image scaled into a preview, scans
 * it for faces, and proposes a green start rectangle and a red end rectangle that the user can
 * adjust before they are written as the event's two video motion keyframes. btnRefresh_Click fills
 * the list. Selecting a row runs lstEvents_SelectedIndexChanged, which loads the image through
 * ShowPic, runs iLocateFaces and TrimExtraEntries unless the event already has exactly two
 * keyframes, and then places the panels with setPanels. setPanels uses SetStartEnd for new
 * proposals and recallPanel for saved keyframes. setPanCropFromPanels converts the panels back to
 * image pixels through ImPAR and writes them with SetPanCrop. TrimArray holds image pixels and the
 * panels hold preview pixels, so ImPAR must match the image on screen, and PanZoom_Resize must
 * have set MaxWidth and MaxHeight before ShowPic runs.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;
using System.Runtime.InteropServices;
using tpp;

namespace Montage
{
    public partial class PanZoom : UserControl
    {
        /// <summary>
        /// Frees the GDI bitmap handle that GetHbitmap creates in iLocateFaces.
        /// </summary>
        [DllImport("gdi32.dll")]
        public static extern IntPtr DeleteObject(IntPtr hObject);
        /// <summary>
        /// The timeline event being shown and edited. It is null when no row is selected, and
        /// btnRefresh_Click resets it to null.
        /// </summary>
        private TrackEvent curEvent = null;
        /// <summary>
        /// Scale from image pixels to preview pixels (preview = image × ImPAR), set by ShowPic. For
        /// example, a 2000-pixel-wide image fitted into 500 pixels gives 0.25. Its value is 1 when
        /// the image fits without shrinking.
        /// </summary>
        private double ImPAR = 1;
        /// <summary>
        /// The preview's designed left edge. ShowPic restores the preview to it on every load.
        /// </summary>
        private int DisplayPicLeft;
        /// <summary>
        /// Space available to the preview, from its top-left corner to the control's edge.
        /// PanZoom_Resize sets it, with a minimum of 16.
        /// </summary>
        private int MaxWidth;
        private int MaxHeight;
        /// <summary>
        /// Preview width and height that ShowPic picks for the current image.
        /// </summary>
        private int pw;
        private int ph;
        /// <summary>
        /// True when the image is at least as wide as it is tall, so square images count as wide.
        /// It selects the Wide or Tall percentage settings in SetStartEnd.
        /// </summary>
        private bool IsWide;
        /// <summary>
        /// The loaded image. It is shown in the preview and handed to the face scanner, and the
        /// next ShowPic disposes it before loading a replacement.
        /// </summary>
        private Image chkImage;
        /// <summary>
        /// Set by ShowPic for large images when Common.ScaleLarge is on. It selects the lScan
        /// qualities, the scanner's scale factor and a smaller trim limit.
        /// </summary>
        private bool doScale = false;
        /// <summary>
        /// Computed in setPanels and handed to both panels, as PixWidth there and as
        /// DepixelateWidth on a double-click.
        /// </summary>
        private int pixWidth = 0;

        /// <summary>
        /// Offset of the image origin in the coordinates of the panels, which are children of the
        /// preview. It is never changed from (0,0) here.
        /// </summary>
        private Point PicBoxLocation;


        /// <summary>
        /// Faces found for the current image. lstEvents_SelectedIndexChanged assigns it the trimmed
        /// count that iLocateFaces returns, so it matches TrimCount after a scan.
        /// </summary>
        private uint FaceCount = 0;
        /// <summary>
        /// Number of valid entries at the start of TrimArray. SetStartEnd branches on it: none,
        /// one, two, or three or more faces.
        /// </summary>
        private uint TrimCount = 0;
        /// <summary>
        /// Raw scanner results and the merged subset, both in image pixels (xc and yc are the
        /// centre, w is the width). iLocateFaces reallocates both with Common.maxfaces entries on
        /// each call.
        /// </summary>
        private facereq.FACE[] FaceArray;
        private facereq.FACE[] TrimArray;



        /// <summary>
        /// Every panel made by newPanel. Each panel also holds a reference to this same list.
        /// </summary>
        private List<TransParentPanel> lPanels = new List<TransParentPanel>();

        /// <summary>
        /// Image extensions accepted by CheckFileType, compared without regard to case.
        /// </summary>
        private List<string> lAccTypes = new List<string>();
        /// <summary>
        /// Links list rows back to their timeline events, since the ListBox holds only file names.
        /// </summary>
        private List<EventList> lEvents = new List<EventList>();

        /// <summary>
        /// The green start panel supplies the keyframe at time zero, and the red end panel supplies
        /// the keyframe at the event's end.
        /// </summary>
        private TransParentPanel panelStart;
        private TransParentPanel panelEnd;

        /// <summary>
        /// Builds the designer controls, then loads the optional button and logo images from
        /// Common.progPath. A missing file leaves that control without an image.
        /// </summary>
        public PanZoom()
        {
            Common.WriteToLog("        Inside PanZoom");
            InitializeComponent();
            Common.WriteToLog("        After Initialize");
            // Replaces the shared Common.random each time a PanZoom is constructed.
            Common.random = new Random();
            DisplayPicLeft = pctPanZoom.Left;

            PicBoxLocation.X = 0;
            PicBoxLocation.Y = 0;

            String myLogo;
            myLogo = Common.progPath + @"MontageMagic/MM.jpg";

            if (File.Exists(myLogo))
            {
                pctLOGO.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/greenPix.png";

            if (File.Exists(myLogo))
            {
                pctGreenPix.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/greenOK.png";

            if (File.Exists(myLogo))
            {
                pctGreenOK.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/redPix.png";

            if (File.Exists(myLogo))
            {
                pctRedPix.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/redOK.png";

            if (File.Exists(myLogo))
            {
                pctRedOK.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/Save.png";

            if (File.Exists(myLogo))
            {
                btnSave.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/SavePrev.png";

            if (File.Exists(myLogo))
            {
                btnPrev.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/SaveNext.png";

            if (File.Exists(myLogo))
            {
                btnNext.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/EndEqStart.png";

            if (File.Exists(myLogo))
            {
                btnMatch.Image = new Bitmap(myLogo);
            }

            myLogo = Common.progPath + @"MontageMagic/Swap.png";

            if (File.Exists(myLogo))
            {
                btnSwap.Image = new Bitmap(myLogo);
            }

            // The pixelate icons and their label start hidden. The VisibleChanged handlers show
            // the label again whenever either icon becomes visible.
            pctRedPix.Visible = false;
            pctGreenPix.Visible = false;
            lblPix.Visible = false;

            // Must come after InitializeComponent, because newPanel adds each panel to pctPanZoom
            // and links it to the numeric boxes.
            panelStart = newPanel(pctGreenPix, numGreen);
            panelEnd = newPanel(pctRedPix, numRed);

            Common.WriteToLog("        Start and End Panels Created");

            lblInfo.Text = "";

            lAccTypes.Add(@".jpg");
            lAccTypes.Add(@".jpeg");
            lAccTypes.Add(@".bmp");
            lAccTypes.Add(@".png");
            lAccTypes.Add(@".gif");
            lAccTypes.Add(@".tif");
            lAccTypes.Add(@".tiff");

            // Starts on "Selected Images", which is case 0 of the switch in btnRefresh_Click.
            cmbSelEvents.SelectedIndex = 0;

            Common.WriteToLog("        End of intro routine");
        }

        /// <summary>
        /// Creates a hidden TransParentPanel as a child of the preview, registers it in lPanels,
        /// and ties it to its pixelate icon and rotation box. Rotation and pixel width start at
        /// zero.
        /// </summary>
        private TransParentPanel newPanel(PictureBox pb, NumericUpDown tb)
        {
            TransParentPanel myPanel = new TransParentPanel();

            pctPanZoom.Controls.Add(myPanel);

            myPanel.Visible = false;
            lPanels.Add(myPanel);
            myPanel.listPanels = lPanels;
            myPanel.PB = pb;
            myPanel.TB = tb;
            tb.Value = 0;

            myPanel.Rotate = 0;
            myPanel.PixWidth = 0;

            myPanel.Left = 0;
            myPanel.Top = 0;



            // These are the user control's Width and Height, not the preview's. setupPanel or
            // recallPanel sets the real geometry later.
            myPanel.Width = Width;
            myPanel.Height = Height;



            return myPanel;
        }

        /// <summary>
        /// Shifts a point by a random amount on each axis, taking GetRandomNum(0, limit) and
        /// negating it when GetZoomDir returns true. The limit is a sixth of maxOffset when
        /// maxOffset exceeds a third of the preview width, and a third otherwise. For example, with
        /// a 417-pixel preview and a 90-pixel face the limit is 30, and with a 200-pixel face it is
        /// 33.
        /// </summary>
        private Point AdjustCenter(Point StartPosition, int maxOffset)
        {

            if (maxOffset > (pctPanZoom.Width / 3))
            {
                maxOffset = maxOffset / 6;
            }
            else
            {
                maxOffset = maxOffset / 3;

            }

            int l = Common.GetRandomNum(0, maxOffset);

            if (Common.GetZoomDir())
            {
                l *= -1;
            }
            StartPosition.X += l;


            l = Common.GetRandomNum(0, maxOffset);

            if (Common.GetZoomDir())
            {
                l *= -1;
            }
            StartPosition.Y += l;

            return StartPosition;

        }

        /// <summary>
        /// Proposes start and end centres and sizes in preview pixels from the faces in TrimArray.
        /// There are four cases: no faces gives a random pan, one face gives a zoom on it, two
        /// faces give a zoom on both or a pan between them, and three or more give a pan across the
        /// group. A size with Height 0 tells setupPanel to keep the panel's current height. These
        /// locals named MinWidth and MaxWidth hide the fields of the same names.
        /// </summary>
        private void SetStartEnd(ref Size StartSize, ref Point StartPosition, ref Size EndSize,
            ref Point EndPosition, Size mySize, Point myLocation)
        {


            int MinWidth = (pctPanZoom.Width / 2);
            int MaxWidth = pctPanZoom.Width;

            // Range of multiples of the first face's width used for the zoomed rectangle. It is 4
            // to 10 times, or 2 to 5 times when that face is already wider than a third of the
            // preview.
            int aMin = 4;
            int aMax = 10;

            if ((TrimArray[0].w * (float)ImPAR) > pctPanZoom.Width / 3)
            {
                aMin = 2;
                aMax = 5;
            }

            // Sets the width bounds as percentages of mySize. For example, a 400-pixel preview
            // with settings of 50 and 90 gives a range of 200 to 360.
            if (IsWide)
            {
                MinWidth = mySize.Width * Common.WideMinWidthPct / 100;
                MaxWidth = mySize.Width * Common.WideMaxWidthPct / 100;
            }
            else
            {
                MinWidth = mySize.Width * Common.TallMinWidthPct / 100;
                MaxWidth = mySize.Width * Common.TallMaxWidthPct / 100;

            }



            // Picks the wider of the two sizes, 80 to 100 percent of the preview width. Its Height
            // stays 0.
            Size PotSize = new Size();
            PotSize.Width = mySize.Width * Common.GetRandomNum(80, 100) / 100;

            Boolean ZoomDir = Common.GetZoomDir();

            // Scales the face width into preview pixels and multiplies it by a random factor. For
            // example, w 60, ImPAR 0.25 and a factor of 6 give 90. The result is then capped at 70
            // percent of PotSize and clamped into MinWidth to MaxWidth, so with MinWidth 200 it
            // becomes 200.
            int StartZoomWidth = (int)(TrimArray[0].w * ImPAR * Common.GetRandomNum(aMin, aMax));

            if (StartZoomWidth > PotSize.Width)
            {
                StartZoomWidth = (int)(PotSize.Width * .7);
            }

            Point StartFacePoint = new Point();
            // Converts the first face's centre from image pixels to preview pixels.
            StartFacePoint.X = (int)((float)(TrimArray[0].xc * ImPAR)) + PicBoxLocation.X;
            StartFacePoint.Y = (int)((float)(TrimArray[0].yc * ImPAR)) + PicBoxLocation.Y;

            if (StartZoomWidth > MaxWidth)
            {
                StartZoomWidth = MaxWidth;

            }

            if (StartZoomWidth < MinWidth)
            {
                StartZoomWidth = MinWidth;

            }

            // EndZoomWidth and EndFacePoint are filled only when at least two faces were kept.
            // Otherwise EndFacePoint stays (0,0).
            int EndZoomWidth = MaxWidth;
            Point EndFacePoint = new Point();

            if (TrimCount > 1)
            {
                EndZoomWidth = (int)(TrimArray[1].w * ImPAR * Common.GetRandomNum(aMin, aMax));

                if (EndZoomWidth > PotSize.Width)
                {
                    EndZoomWidth = (int)(PotSize.Width * .7);

                }

                EndFacePoint.X = (int)((float)(TrimArray[1].xc * ImPAR)) + PicBoxLocation.X;
                EndFacePoint.Y = (int)((float)(TrimArray[1].yc * ImPAR)) + PicBoxLocation.Y;

                if (EndZoomWidth > MaxWidth)
                {
                    EndZoomWidth = MaxWidth;

                }

                if (EndZoomWidth < MinWidth)
                {
                    EndZoomWidth = MinWidth;

                }
            }

            Size ZoomWidth = new Size();

            // Random widths, with Height 0, used by the no-face case and the group case.
            // RoundPicBox runs from half the preview width up to the maximum percentage, and
            // ZoomWidth runs between the minimum and maximum percentages.
            Size RoundPicBox = new Size();
            if (IsWide)
            {
                RoundPicBox.Width = Common.GetRandomNum(pctPanZoom.Width / 2, pctPanZoom.Width * Common.WideMaxWidthPct / 100);
                ZoomWidth.Width = Common.GetRandomNum((pctPanZoom.Width * Common.WideMinWidthPct / 100), pctPanZoom.Width * Common.WideMaxWidthPct / 100);

            }
            else
            {
                RoundPicBox.Width = Common.GetRandomNum(pctPanZoom.Width / 2, pctPanZoom.Width * Common.TallMaxWidthPct / 100);
                ZoomWidth.Width = Common.GetRandomNum((pctPanZoom.Width * Common.TallMinWidthPct / 100), pctPanZoom.Width * Common.TallMaxWidthPct / 100);
            }



            // Both centres start at the middle of the preview. Only the cases below move them.
            StartPosition.X = PicBoxLocation.X + (pctPanZoom.Width / 2);
            StartPosition.Y = PicBoxLocation.Y + (pctPanZoom.Height / 2);

            EndPosition.X = PicBoxLocation.X + (pctPanZoom.Width / 2);
            EndPosition.Y = PicBoxLocation.Y + (pctPanZoom.Height / 2);

            if (TrimCount == 0) // if no faces found make a random pan and zoom
            {

                // A wide image pans across the width between the 10–50 percent band and the 50–90
                // percent band, with a coin flip choosing the direction. A tall image pans
                // vertically between the 10–50 and 50–80 percent bands, and it ends higher than it
                // starts when the draw is below 75.
                if (IsWide)
                {
                    if (Common.GetRandomNum(0, 100) < 51)
                    {
                        EndPosition.X = Common.GetRandomNum(pctPanZoom.Width / 10, pctPanZoom.Width / 2) + PicBoxLocation.X;
                        StartPosition.X = Common.GetRandomNum((pctPanZoom.Width / 2), (int)(pctPanZoom.Width * .9)) + PicBoxLocation.X;
                    }
                    else
                    {
                        StartPosition.X = Common.GetRandomNum(pctPanZoom.Width / 10, pctPanZoom.Width / 2) + PicBoxLocation.X;
                        EndPosition.X = Common.GetRandomNum((pctPanZoom.Width / 2), (int)(pctPanZoom.Width * .9)) + PicBoxLocation.X;
                    }
                }
                else
                {
                    if (Common.GetRandomNum(0, 100) < 75)
                    {
                        EndPosition.Y = Common.GetRandomNum(pctPanZoom.Height / 10, pctPanZoom.Height / 2) + PicBoxLocation.Y;
                        StartPosition.Y = Common.GetRandomNum((pctPanZoom.Height / 2), (int)(pctPanZoom.Height * .8)) + PicBoxLocation.Y;
                    }
                    else
                    {
                        StartPosition.Y = Common.GetRandomNum(pctPanZoom.Height / 10, pctPanZoom.Height / 2) + PicBoxLocation.Y;
                        EndPosition.Y = Common.GetRandomNum((pctPanZoom.Height / 2), (int)(pctPanZoom.Height * .8)) + PicBoxLocation.Y;
                    }
                }
                // Cancels the pan by recentring both ends, and widens RoundPicBox halfway towards
                // the full preview width. For example, 300 in a 417-pixel preview becomes 358.
                if (Common.PanNoFaces)
                {
                    StartPosition.X = PicBoxLocation.X + (pctPanZoom.Width / 2);
                    StartPosition.Y = PicBoxLocation.Y + (pctPanZoom.Height / 2);

                    EndPosition.X = PicBoxLocation.X + (pctPanZoom.Width / 2);
                    EndPosition.Y = PicBoxLocation.Y + (pctPanZoom.Height / 2);
                    RoundPicBox.Width = RoundPicBox.Width + ((pctPanZoom.Width - RoundPicBox.Width) / 2);
                }

                // ZoomDir decides which random width is the start and which is the end.
                if (ZoomDir)
                {
                    StartSize = RoundPicBox;
                    EndSize = ZoomWidth;
                }
                else
                {
                    StartSize = ZoomWidth;
                    EndSize = RoundPicBox;
                }
            }
            else    //what do we do if there are faces?
            {

                // Both ends are jittered separately around the same face. Every size here comes
                // from PotSize with Height 0, and ZoomDir decides which end shrinks to
                // StartZoomWidth.
                if (TrimCount == 1)  //only one
                {
                    StartPosition = AdjustCenter(StartFacePoint, (int)(TrimArray[0].w * ImPAR));
                    EndPosition = AdjustCenter(StartFacePoint, (int)(TrimArray[0].w * ImPAR));

                    StartSize = PotSize;
                    EndSize = PotSize;

                    if (ZoomDir)
                    {
                        EndSize.Width = StartZoomWidth;
                        EndSize.Height = 0;
                    }
                    else
                    {
                        StartSize.Width = StartZoomWidth;
                        StartSize.Height = 0;
                    }
                }
                else
                {
                    if (TrimCount == 2)
                    {

                        // The faces overlap horizontally when the left face's right edge passes
                        // the right face's left edge. For example, xc 100 with w 80 reaches 140,
                        // so a second face at xc 170 with w 60, which starts at 140, does not
                        // overlap, but one at xc 160, which starts at 130, does.
                        bool doOne = false;

                        if (TrimArray[0].xc < TrimArray[1].xc)
                        {
                            if ((TrimArray[0].xc + (TrimArray[0].w / 2)) > (TrimArray[1].xc - (TrimArray[1].w / 2)))
                            {
                                doOne = true;
                            }
                        }
                        else
                        {
                            if ((TrimArray[1].xc + (TrimArray[1].w / 2)) > (TrimArray[0].xc - (TrimArray[0].w / 2)))
                            {
                                doOne = true;
                            }
                        }



                        // For overlapping faces, both ends centre near the midpoint of the two
                        // faces. The zoomed end is MinWidth plus up to 10 percent of MaxWidth.
                        if (doOne)
                        {
                            Point StartPoint = new Point();
                            StartPoint.X = (StartFacePoint.X + EndFacePoint.X) / 2;
                            StartPoint.Y = (StartFacePoint.Y + EndFacePoint.Y) / 2;

                            StartPosition = AdjustCenter(StartPoint, (int)(TrimArray[0].w * ImPAR));
                            EndPosition = AdjustCenter(StartPoint, (int)(TrimArray[1].w * ImPAR));

                            StartSize = PotSize;
                            EndSize = PotSize;

                            if (ZoomDir)
                            {
                                EndSize.Width = MinWidth + (Common.GetRandomNum(0, (int)(MaxWidth * .1)));
                                EndSize.Height = 0;
                            }
                            else
                            {
                                StartSize.Width = MinWidth + (Common.GetRandomNum(0, (int)(MaxWidth * .1)));
                                StartSize.Height = 0;
                            }
                        }
                        else
                        {
                            // For separate faces, the view pans from the first face to the second.
                            // When the second GetZoomDir draw is true, the positions are
                            // recomputed in the reverse direction, replacing these.
                            StartPosition = AdjustCenter(StartFacePoint, (int)(TrimArray[0].w / 2 * ImPAR));
                            EndPosition = AdjustCenter(EndFacePoint, (int)(TrimArray[1].w / 2 * ImPAR));


                            StartSize = PotSize;
                            EndSize = PotSize;


                            if (Common.GetZoomDir())
                            {
                                StartPosition = AdjustCenter(EndFacePoint, (int)(TrimArray[1].w / 2 * ImPAR));
                                EndPosition = AdjustCenter(StartFacePoint, (int)(TrimArray[0].w / 2 * ImPAR));

                            }

                            if (ZoomDir)
                            {
                                EndSize.Width = EndZoomWidth;
                                EndSize.Height = 0;
                            }
                            else
                            {
                                StartSize.Width = StartZoomWidth;
                                StartSize.Height = 0;
                            }
                        }
                    }
                    else
                    {
                        Point minxPoint = new Point();
                        Point maxxPoint = new Point();

                        Point minyPoint = new Point();
                        Point maxyPoint = new Point();

                        // The extremes are in image pixels, as TrimArray is; StartFacePoint is
                        // already in preview pixels.
                        minxPoint = new Point(TrimArray[0].xc, TrimArray[0].yc);
                        // Leftmost, rightmost, topmost and bottommost start as the first face. The
                        // loop keeps the earliest face on ties.
                        maxxPoint = minxPoint;

                        minyPoint = minxPoint;
                        maxyPoint = minxPoint;

                        for (int i = 0; i < TrimCount; i++)
                        {
                            if (TrimArray[i].xc < minxPoint.X)
                            {
                                minxPoint.X = TrimArray[i].xc;
                                minxPoint.Y = TrimArray[i].yc;
                            }

                            if (TrimArray[i].xc > maxxPoint.X)
                            {
                                maxxPoint.X = TrimArray[i].xc;
                                maxxPoint.Y = TrimArray[i].yc;
                            }

                            if (TrimArray[i].yc < minyPoint.Y)
                            {
                                minyPoint.X = TrimArray[i].xc;
                                minyPoint.Y = TrimArray[i].yc;
                            }

                            if (TrimArray[i].yc > maxyPoint.Y)
                            {
                                maxyPoint.X = TrimArray[i].xc;
                                maxyPoint.Y = TrimArray[i].yc;
                            }

                        }

                        // The pan runs along the axis with the larger spread of face centres,
                        // horizontally when the vertical spread is smaller. A coin flip picks the
                        // direction, and AdjustPositionForPictureBox converts each extreme into
                        // preview pixels.
                        if ((maxyPoint.Y - minyPoint.Y) < (maxxPoint.X - minxPoint.X))
                        {


                            if (Common.GetRandomNum(0, 100) < 51)
                            {
                                EndPosition = AdjustCenter(AdjustPositionForPictureBox(minxPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                                StartPosition = AdjustCenter(AdjustPositionForPictureBox(maxxPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                            }
                            else
                            {
                                StartPosition = AdjustCenter(AdjustPositionForPictureBox(minxPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                                EndPosition = AdjustCenter(AdjustPositionForPictureBox(maxxPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                            }

                            // Ends on a wide shot of the group, because ZoomDir is forced false so
                            // the end uses RoundPicBox. The end point sits midway between the
                            // horizontal extremes and one face width below their average Y, in
                            // image pixels. RoundPicBox spans the group plus two face widths and
                            // is then widened halfway towards the preview width. For example, a
                            // 600-pixel spread, w 100 and ImPAR 0.25 give 200, which becomes 308
                            // in a 417-pixel preview.
                            if (Common.ShowGroup)
                            {
                                ZoomDir = false;
                                Point zoomPoint = new Point(minxPoint.X + ((maxxPoint.X - minxPoint.X) / 2), (maxxPoint.Y + minxPoint.Y) / 2 + TrimArray[0].w);
                                EndPosition = AdjustCenter(AdjustPositionForPictureBox(zoomPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                                RoundPicBox.Width = (int)(((maxxPoint.X - minxPoint.X) + (TrimArray[0].w * 2)) * ImPAR);
                                RoundPicBox.Width = RoundPicBox.Width + ((pctPanZoom.Width - RoundPicBox.Width) / 2);
                            }
                        }
                        else
                        {
                            if (Common.GetRandomNum(0, 100) < 51)
                            {
                                EndPosition = AdjustCenter(AdjustPositionForPictureBox(minyPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                                StartPosition = AdjustCenter(AdjustPositionForPictureBox(maxyPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                            }
                            else
                            {
                                StartPosition = AdjustCenter(AdjustPositionForPictureBox(minyPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                                EndPosition = AdjustCenter(AdjustPositionForPictureBox(maxyPoint, PicBoxLocation.X, PicBoxLocation.Y), (int)(TrimArray[0].w / 2 * ImPAR));
                            }
                        }

                        if (ZoomDir)
                        {
                            StartSize = RoundPicBox;
                            EndSize = ZoomWidth;
                        }
                        else
                        {
                            StartSize = ZoomWidth;
                            EndSize = RoundPicBox;
                        }

                    }
                }
            }
        }

        /// <summary>
        /// Scales an image-pixel point into preview pixels. The two offset parameters are set to 0
        /// on entry, so the result depends only on ImPAR.
        /// </summary>
        private Point AdjustPositionForPictureBox(Point myPoint, int LeftAdjust, int TopAdjust)
        {
            LeftAdjust = 0;
            TopAdjust = 0;

            Point MyNewPoint = new Point();

            MyNewPoint.X = (int)(myPoint.X * ImPAR) + LeftAdjust;
            MyNewPoint.Y = (int)(myPoint.Y * ImPAR) + TopAdjust;

            return MyNewPoint;
        }

        /// <summary>
        /// Centres a panel on myLocation at the given size, keeping its current width or height
        /// wherever mySize has 0. The top-left corner is clamped into the preview, and then the
        /// width and height are cut so the panel ends at the right and bottom edges. For example, a
        /// centre X of 400 with width 100 in a 417-pixel preview gives a left of 350 and a width of
        /// 67.
        /// </summary>
        private void setupPanel(TransParentPanel myPanel, Color myColor, int VidWidth,
            int VidHeight, float VidPar, Point myLocation, Size mySize, int myRotate)
        {

            myPanel.VidWidth = VidWidth;
            myPanel.VidHeight = VidHeight;

            if (mySize.Width != 0) { myPanel.MyWidth = mySize.Width; }
            if (mySize.Height != 0) { myPanel.MyHeight = mySize.Height; }

            myPanel.MyBackColor = myColor;
            myPanel.VidPAR = VidPar;
            myPanel.Rotate = myRotate;

            Point myLoc = new Point();

            myLoc.X = myLocation.X - (myPanel.MyWidth / 2);
            myLoc.Y = myLocation.Y - (myPanel.MyHeight / 2);

            if (myLoc.X < PicBoxLocation.X) { myLoc.X = PicBoxLocation.X; }
            if (myLoc.Y < PicBoxLocation.Y) { myLoc.Y = PicBoxLocation.Y; }

            if (myLoc.X + myPanel.MyWidth > PicBoxLocation.X + pctPanZoom.Width) { myPanel.MyWidth = PicBoxLocation.X + pctPanZoom.Width - myLoc.X; }
            if (myLoc.Y + myPanel.MyHeight > PicBoxLocation.Y + pctPanZoom.Height) { myPanel.MyHeight = PicBoxLocation.Y + pctPanZoom.Height - myLoc.Y; }

            myPanel.MyLeft = myLoc.X;
            myPanel.MyTop = myLoc.Y;
            myPanel.Visible = true;


            // Brings the panel to the front. setPanels places the end panel first, so the start
            // panel ends up on top.
            myPanel.BringToFront();


        }
        /// <summary>
        /// Used by recallPanel to undo a keyframe's rotation before measuring its upright extent.
        /// The results are truncated to whole pixels.
        /// </summary>
        private Point AdjustPoint(float x, float y, Point center, double angle)
        {
            //center: center of the rotation.
            //angle: angle in radians of the rotation.

            //Create a new point.
            Point AdjustedPoint = new Point(0, 0);

            //Invert the angle, because in GDI+ angles increase clockwise.
            double NewAngle = angle * -1;

            //Coordinate transformation.
            AdjustedPoint.X = (int)(Math.Cos(NewAngle) * (x - center.X) - Math.Sin(NewAngle) * (y - center.Y) + center.X);
            AdjustedPoint.Y = (int)(Math.Sin(NewAngle) * (x - center.X) + Math.Cos(NewAngle) * (y - center.Y) + center.Y);

            //Return the point.
            return AdjustedPoint;
        }

        /// <summary>
        /// Rebuilds a panel from a saved keyframe. Its corners are unrotated about the midpoint of
        /// TopLeft and BottomRight, the upright rectangle is scaled by ImPAR into preview pixels,
        /// and the rotation is converted from radians to degrees. For example, TopLeft (100,50),
        /// TopRight (900,50) and BottomLeft (100,500) with no rotation and ImPAR 0.25 give width
        /// 200, height 112 (112.5 rounds to even), left 25 and top 12.
        /// </summary>
        private void recallPanel(TransParentPanel myPanel, Color myColor, int VidWidth,
            int VidHeight, float VidPar, VideoMotionKeyframe myKeyframe)
        {

            myPanel.VidWidth = VidWidth;
            myPanel.VidHeight = VidHeight;
            myPanel.MyBackColor = myColor;
            myPanel.VidPAR = VidPar;

            Point TopLeft = new Point();
            Point TopRight = new Point();
            Point BottomLeft = new Point();
            Point BottomRight = new Point();

            Point thisCenter = new Point();
            thisCenter.X = (int)((myKeyframe.BottomRight.X + myKeyframe.TopLeft.X) / 2);
            thisCenter.Y = (int)((myKeyframe.BottomRight.Y + myKeyframe.TopLeft.Y) / 2);


            TopLeft = AdjustPoint(myKeyframe.TopLeft.X, myKeyframe.TopLeft.Y, thisCenter, myKeyframe.Rotation);
            TopRight = AdjustPoint(myKeyframe.TopRight.X, myKeyframe.TopRight.Y, thisCenter, myKeyframe.Rotation);
            BottomLeft = AdjustPoint(myKeyframe.BottomLeft.X, myKeyframe.BottomLeft.Y, thisCenter, myKeyframe.Rotation);
            BottomRight = AdjustPoint(myKeyframe.BottomRight.X, myKeyframe.BottomRight.Y, thisCenter, myKeyframe.Rotation);

            myPanel.MyWidth = Convert.ToInt32((TopRight.X - TopLeft.X) * this.ImPAR);
            myPanel.MyHeight = Convert.ToInt32((BottomLeft.Y - TopLeft.Y) * this.ImPAR);

            myPanel.MyLeft = Convert.ToInt32((TopLeft.X * this.ImPAR) + PicBoxLocation.X);
            myPanel.MyTop = Convert.ToInt32((TopLeft.Y * this.ImPAR) + PicBoxLocation.Y);
            myPanel.Rotate = Convert.ToInt32(myKeyframe.Rotation * (180 / Math.PI));
            myPanel.Visible = true;

            myPanel.BringToFront();
        }

        /// <summary>
        /// Places the two panels for the image just shown. A size of (0,0), which ShowPic returns
        /// when loading fails, hides both panels instead.
        /// </summary>
        private void setPanels(Size thisSize)
        {
            if (thisSize == new Size(0, 0))
            {
                panelEnd.Visible = false;
                panelStart.Visible = false;
                return;
            }

            Point CenterInPanBox = PicBoxLocation;


            VideoMotionKeyframes thisKeyframes = ((VideoEvent)curEvent).VideoMotion.Keyframes;



            // pX is the project width times the pixel aspect ratio and ImPAR, times PixZoom
            // percent, and pixWidth is what remains. For example, 1920 × 1.0 × 0.25 = 480, PixZoom
            // 80 gives 384, and pixWidth becomes 96.
            int pX = (int)((Common.cVegas.Project.Video.Width *
                Common.cVegas.Project.Video.PixelAspectRatio * ImPAR * Common.PixZoom) / 100d);

            this.pixWidth = (int)(Common.cVegas.Project.Video.Width *
                Common.cVegas.Project.Video.PixelAspectRatio * ImPAR) - pX;

            this.panelEnd.PixWidth = this.pixWidth;
            this.panelStart.PixWidth = this.pixWidth;

            Size Start = thisSize;
            Point CenterStart = CenterInPanBox;
            Size End = thisSize;
            Point CenterEnd = CenterInPanBox;


            // An event with exactly two keyframes shows its saved motion. Any other count gets a
            // fresh proposal from SetStartEnd.
            if (thisKeyframes.Count == 2)
            {
                recallPanel(panelEnd, Color.Red, Common.cVegas.Project.Video.Width, Common.cVegas.Project.Video.Height, (float)Common.cVegas.Project.Video.PixelAspectRatio, thisKeyframes[1]);
                recallPanel(panelStart, Color.LimeGreen, Common.cVegas.Project.Video.Width, Common.cVegas.Project.Video.Height, (float)Common.cVegas.Project.Video.PixelAspectRatio, thisKeyframes[0]);
            }
            else
            {
                SetStartEnd(ref Start, ref CenterStart, ref End, ref CenterEnd, thisSize, CenterInPanBox);


                setupPanel(panelEnd, Color.Red, Common.cVegas.Project.Video.Width, Common.cVegas.Project.Video.Height, (float)Common.cVegas.Project.Video.PixelAspectRatio, CenterEnd, End, 0);
                setupPanel(panelStart, Color.LimeGreen, Common.cVegas.Project.Video.Width, Common.cVegas.Project.Video.Height, (float)Common.cVegas.Project.Video.PixelAspectRatio, CenterStart, Start, 0);
            }


        }

        /// <summary>
        /// Writes the panels back to the event as a start keyframe and an end keyframe. It does
        /// nothing unless both panels are visible.
        /// </summary>
        private void setPanCropFromPanels()
        {
            if (panelEnd.Visible == false || panelStart.Visible == false)
            {
                return;
            }


            VideoEvent ve = (VideoEvent)curEvent;

            // This only ever turns the option on and never clears it.
            if (Common.ReduceInterlaceFlicker)
            { ve.ReduceInterlace = true; }

            VideoMotionKeyframes thisKeyframes = ve.VideoMotion.Keyframes;

            if (thisKeyframes.Count > 0)
            {
                int count = thisKeyframes.Count;

                // Removing index 0 a total of Count − 1 times leaves only the last keyframe. A
                // keyframe at time zero is then added, and keyframe 0 is used as the start.
                for (int i = 1; i < count; i++)
                {
                    thisKeyframes.Remove(thisKeyframes[0]);
                }

                VideoMotionKeyframe keyframe = new VideoMotionKeyframe(new Timecode(0));

                thisKeyframes.Add(keyframe);
            }

            Common.MatchAspect(curEvent);

            float ZoomWidth;

            // Converts the panel's centre from preview pixels to image pixels. For example, MyLeft
            // 25 and MyWidth 200 at ImPAR 0.25 give (25 + 100) / 0.25 = 500. The width becomes 200
            // / 0.25 = 800.
            float CenterX = (panelStart.MyLeft - PicBoxLocation.X + panelStart.MyWidth / 2f) / (float)ImPAR;

            float CenterY = (panelStart.MyTop - PicBoxLocation.Y + panelStart.MyHeight / 2f) / (float)ImPAR;

            ZoomWidth = panelStart.MyWidth / (float)ImPAR;

            VideoMotionKeyframe keyframe2 = thisKeyframes[0];
            SetPanCrop(ZoomWidth, 0, CenterX, CenterY, keyframe2, panelStart.Rotate);


            // The end keyframe is placed at the event's length, which is its last moment.
            keyframe2 = new VideoMotionKeyframe(curEvent.Length);
            thisKeyframes.Add(keyframe2);

            CenterX = (panelEnd.MyLeft - PicBoxLocation.X + panelEnd.MyWidth / 2f) / (float)ImPAR;

            CenterY = (panelEnd.MyTop - PicBoxLocation.Y + panelEnd.MyHeight / 2f) / (float)ImPAR;

            ZoomWidth = panelEnd.MyWidth / (float)ImPAR;
            SetPanCrop(ZoomWidth, 0, CenterX, CenterY, keyframe2, panelEnd.Rotate);
        }

        /// <summary>
        /// Sets a keyframe to an upright rectangle centred on CenterX and CenterY, with the given
        /// width, or with the given height when Width is 0. The other side keeps the keyframe's
        /// current aspect. The rectangle is then turned by Rotate degrees. For example, a current
        /// size of 1920×1080 with Width 800 gives a height of 450, so a centre of (500,300) gives
        /// TopLeft (100,75) and BottomRight (900,525).
        /// </summary>
        public void SetPanCrop(float Width, float Height, float CenterX, float CenterY,
            VideoMotionKeyframe keyframe, int Rotate)
        {
            // The sides' lengths, which hold for a turned keyframe too (at 90 degrees the X and
            // Y differences are 0).
            float CurrentWidth = (float)System.Math.Sqrt(System.Math.Pow(keyframe.TopRight.X - keyframe.TopLeft.X, 2) + System.Math.Pow(keyframe.TopRight.Y - keyframe.TopLeft.Y, 2));
            float CurrentHeight = (float)System.Math.Sqrt(System.Math.Pow(keyframe.BottomLeft.X - keyframe.TopLeft.X, 2) + System.Math.Pow(keyframe.BottomLeft.Y - keyframe.TopLeft.Y, 2));
            float ZoomWidth;
            float ZoomHeight;
            if (Width != 0)
            {
                ZoomWidth = Width;
                ZoomHeight = ZoomWidth / CurrentWidth * CurrentHeight;
            }
            else
            {
                ZoomHeight = Height;
                ZoomWidth = ZoomHeight / CurrentHeight * CurrentWidth;
            }

            VideoMotionBounds bounds = new VideoMotionBounds(keyframe.TopLeft, keyframe.TopRight, keyframe.BottomRight, keyframe.BottomLeft);

            bounds.TopLeft.X = CenterX - (ZoomWidth / 2);
            bounds.TopLeft.Y = CenterY - (ZoomHeight / 2);

            bounds.TopRight.X = CenterX + (ZoomWidth / 2);
            bounds.TopRight.Y = CenterY - (ZoomHeight / 2);

            bounds.BottomLeft.X = CenterX - (ZoomWidth / 2);
            bounds.BottomLeft.Y = CenterY + (ZoomHeight / 2);

            bounds.BottomRight.X = CenterX + (ZoomWidth / 2);
            bounds.BottomRight.Y = CenterY + (ZoomHeight / 2);

            keyframe.Bounds = bounds;
            // RotateBy takes radians, so the degrees from the panel are converted first.
            keyframe.RotateBy((Rotate * (Math.PI / 180)));
        }

        /// <summary>
        /// A file with no extension gives an empty string, which matches no entry, so the result is
        /// false.
        /// </summary>
        private Boolean CheckFileType(TrackEvent evnt)
        {
            //check the file - make sure it is one that we 
            //can use in this program.
            String aType = Path.GetExtension(evnt.ActiveTake.MediaPath);

            bool isCorrect = false;

            foreach (string tp in lAccTypes)
            {
                if (aType.ToLower() == tp.ToLower())
                {
                    isCorrect = true;
                }
            }

            return isCorrect;
        }

        /// <summary>
        /// Loads the event's image from disk and turns it to match the stream's Rotation setting.
        /// It then fits the image into MaxWidth by MaxHeight while keeping its aspect, and sets
        /// ImPAR, IsWide and doScale. It returns the new preview size, (0,0) when loading fails, or
        /// the unchanged preview size when no event is selected.
        /// </summary>
        private Size ShowPic()
        {
            if (curEvent != null)   //first - check
            {
                try //to make sure the file is valid.
                {
                    if (chkImage != null)
                    {
                        chkImage.Dispose();
                    }

                    chkImage = new Bitmap(curEvent.ActiveTake.MediaPath);

                    // If the active stream is not a VideoStream, vs is null and reading Rotation
                    // throws. The catch below then treats the image as unloadable.
                    VideoStream vs = Common.GetActiveMediaStream(curEvent) as VideoStream;

                    if (vs.Rotation == VideoOutputRotation.Rotate90)
                    {
                        chkImage.RotateFlip(RotateFlipType.Rotate90FlipNone);
                    }

                    if (vs.Rotation == VideoOutputRotation.Rotate180)
                    {
                        chkImage.RotateFlip(RotateFlipType.Rotate180FlipNone);

                    }

                    if (vs.Rotation == VideoOutputRotation.Rotate270)
                    {
                        chkImage.RotateFlip(RotateFlipType.Rotate270FlipNone);

                    }

                }
                catch
                {
                    // The old bitmap is disposed: a blank one takes its place on screen and in
                    // the scan that follows.
                    chkImage = new Bitmap(1, 1);
                    pctPanZoom.Image = chkImage;
                    MessageBox.Show(curEvent.ActiveTake.MediaPath + " could not be loaded.");
                    return new Size(0, 0);
                }

                pw = MaxWidth;
                ph = MaxHeight;

                pctPanZoom.Left = DisplayPicLeft;
                doScale = false;

                if (Common.ScaleLarge)
                {
                    if ((chkImage.Height >= Common.LargeSize) || (chkImage.Width >= Common.LargeSize))
                    {
                        doScale = true;
                    }
                }

                // For a tall image, the height is fitted first and the width second. For example,
                // 3000×4000 in 500×400 gives ph 400, ImPAR 0.1 and pw 300.
                if (chkImage.Height > chkImage.Width)  //Image is Tall so fit into Screen accordingly
                {
                    IsWide = false;
                    ImPAR = 1;
                    ph = chkImage.Height;

                    if (chkImage.Height > MaxHeight)
                    {
                        ph = MaxHeight;
                        ImPAR = (double)ph / chkImage.Height;
                    }

                    pw = (int)(chkImage.Width * ImPAR);

                    if (pw > MaxWidth)
                    {
                        pw = MaxWidth;
                        ImPAR = (double)pw / chkImage.Width;
                        ph = (int)(chkImage.Height * ImPAR);
                    }
                }
                else
                {
                    // For a wide image, the width is fitted first and the height second. For
                    // example, 4000×3000 in 500×300 gives pw 500 and ImPAR 0.125, but ph 375 is
                    // too tall, so ph becomes 300, ImPAR 0.1 and pw 400.
                    IsWide = true;
                    ImPAR = 1;
                    pw = chkImage.Width;

                    if (chkImage.Width > MaxWidth)
                    {
                        pw = MaxWidth;
                        ImPAR = (double)pw / chkImage.Width;
                    }

                    ph = (int)(chkImage.Height * ImPAR);

                    if (ph > MaxHeight)
                    {
                        ph = MaxHeight;
                        ImPAR = (double)ph / chkImage.Height;

                        pw = (int)(chkImage.Width * ImPAR);
                    }

                }

                // The designer sets StretchImage, so the image fills the resized box exactly at
                // scale ImPAR.
                pctPanZoom.Image = chkImage;
                pctPanZoom.Height = ph;
                pctPanZoom.Width = pw;

                pctPanZoom.Refresh();

                pctRedPix.Refresh();
                pctGreenPix.Refresh();
            }

            return pctPanZoom.Size;
        }

        /// <summary>
        /// Fills the parent less 2 pixels. The list is stretched to the bottom edge and the info
        /// label to the right edge, and the space left for the preview is recorded. Each size is at
        /// least 16. A Parent is required.
        /// </summary>
        private void PanZoom_Resize(object sender, EventArgs e)
        {
            this.Height = this.Parent.Height - 2;
            this.Width = this.Parent.Width - 2;

            int size = this.Height - lstEvents.Top - 2;

            if (size < 16) { size = 16; }

            lstEvents.Height = size;

            size = this.Width - lblInfo.Left - 2;

            if (size < 16) { size = 16; }

            lblInfo.Width = size;

            MaxWidth = this.Width - pctPanZoom.Left - 2;
            if (MaxWidth < 16) { MaxWidth = 16; }

            MaxHeight = this.Height - pctPanZoom.Top - 2;
            if (MaxHeight < 16) { MaxHeight = 16; }
        }

        /// <summary>
        /// Keeps only the larger faces and merges near-duplicates into TrimArray, returning how
        /// many entries were kept. The parameters hide the fields of the same names.
        /// </summary>
        private uint TrimExtraEntries(facereq.FACE[] FaceArray, facereq.FACE[] TrimArray, uint FaceCount, bool DoTrimSmall)
        {
            int Biggest = 0;
            uint TrimCount = 0;

            // Biggest is taken before small faces are blanked, so the half-size threshold below
            // still follows the largest face found.
            for (int i = 0; i < FaceCount; i++)
            {
                if (FaceArray[i].w > Biggest)
                    Biggest = FaceArray[i].w;
            }

            // Merge radius. Two faces whose centres are within a quarter of the largest width on
            // both axes count as one, and the wider of the two is kept.
            int delta = Biggest / 4;

            for (int i = 0; i < FaceCount; i++)
            {
                if (DoTrimSmall)
                {
                    // The preview width in image pixels times MinTrimPercent. For example, 417 /
                    // 0.25 = 1668 at 5 percent gives 83, or 58 when doScale is set. Faces at or
                    // below this limit get w 0 and so fail the next test.
                    int LimitSize = (int)(pctPanZoom.Width / ImPAR * Common.MinTrimPercent / 100d);

                    if (doScale)
                    {
                        LimitSize = (int)(LimitSize * 0.7f);
                    }
                    if (FaceArray[i].w <= LimitSize)
                    {
                        FaceArray[i].w = 0;
                    }
                }

                // Only faces wider than half the largest are kept. For example, widths of 200, 120
                // and 80 keep 200 and 120.
                if (FaceArray[i].w > Biggest * 0.5)
                {
                    if (TrimCount == 0)
                    {
                        TrimArray[TrimCount] = FaceArray[i];
                        TrimCount++;
                    }
                    else
                    {
                        bool AddMe = true;

                        for (int j = 0; j < TrimCount; j++)
                        {

                            if ((System.Math.Abs(TrimArray[j].yc - FaceArray[i].yc) < delta) &&
                                (System.Math.Abs(TrimArray[j].xc - FaceArray[i].xc) < delta))
                            {
                                if (FaceArray[i].w > TrimArray[j].w)
                                {
                                    TrimArray[j] = FaceArray[i];
                                }

                                AddMe = false;
                                break;
                            }

                        }

                        if (AddMe)
                        {
                            TrimArray[TrimCount] = FaceArray[i];
                            TrimCount++;
                        }
                    }
                }

            }

            return TrimCount;
        }

        /// <summary>
        /// Runs the native face finder on chkImage at the given quality and returns the trimmed
        /// count, which it also stores in TrimCount. Both arrays are reallocated first, so even the
        /// early return leaves them new and empty.
        /// </summary>
        private unsafe uint iLocateFaces(int ScanQuality, bool DoTrimSmall)
        {
            bool IsPtr64 = false; //64 bit or 32 bit code banks in C#

            IntPtr ptr;
            uint faces = 0;

            FaceArray = new facereq.FACE[Common.maxfaces];
            TrimArray = new facereq.FACE[Common.maxfaces];

            if (Common.SearchForFaces == false)
            {
                return 0;
            }

            // The GDI handle created here is freed with DeleteObject after the scan.
            IntPtr hbit = (chkImage as Bitmap).GetHbitmap();

            // Chooses between the 64-bit and 32-bit native library to match the running process.
            IsPtr64 = IntPtr.Size == 8;

            if (FaceArray == null)
            {
                MessageBox.Show("ERROR: Out of memory.");
                return 0;
            }

            // Pins FaceArray so the native FindFaces can write up to Common.maxfaces entries into
            // it.
            fixed (facereq.FACE* fa = FaceArray)
            {
                if (IsPtr64)
                {
                    ptr = facereq64.LoadImageFromHBITMAP(hbit);
                }
                else
                {
                    ptr = facereq.LoadImageFromHBITMAP(hbit);
                }

                if (IsPtr64)
                {
                    facereq64.SetQuality(ptr, ScanQuality);
                    facereq64.SetAccuracy(ptr, Common.iAccuracy);
                    facereq64.SetScaleFactor(ptr, doScale);


                    faces = facereq64.FindFaces(ptr, fa, Common.maxfaces);
                }
                else
                {
                    facereq.SetQuality(ptr, ScanQuality);
                    facereq.SetAccuracy(ptr, Common.iAccuracy);
                    facereq.SetScaleFactor(ptr, doScale);

                    faces = facereq.FindFaces(ptr, fa, Common.maxfaces);
                }

                TrimCount = TrimExtraEntries(FaceArray, TrimArray, faces, DoTrimSmall);

                // The native image is released, and the bitmap handle deleted, before returning.
                if (IsPtr64)
                {
                    facereq64.ReleaseImage(ptr);
                }
                else
                {
                    facereq.ReleaseImage(ptr);
                }

                DeleteObject(hbit);

                System.GC.Collect();

                return TrimCount;
            }
        }

        /// <summary>
        /// Draws a square around each kept face straight onto the preview's window. The square has
        /// the face's width, is centred on the face and is scaled by ImPAR. For example, xc 400, yc
        /// 300, w 100 at ImPAR 0.25 gives (87.5, 62.5) with side 25. Nothing keeps the drawing, so
        /// the next repaint of the preview erases it.
        /// </summary>
        private void DrawFoundFaceLocations(Color faceColor)
        {
            Common.WriteToLog("Inside DrawFoundFaceLocations");
            Pen myPen;

            for (int i = 0; i < FaceCount; i++)
            {
                myPen = new Pen(faceColor, 4);
                Graphics g = Graphics.FromHwnd(this.pctPanZoom.Handle);

                g.DrawRectangle(myPen, (float)((TrimArray[i].xc - (TrimArray[i].w / 2)) * ImPAR), (float)((TrimArray[i].yc - (TrimArray[i].w / 2)) * ImPAR),
                    (float)(TrimArray[i].w * ImPAR), (float)(TrimArray[i].w * ImPAR));

                g.Dispose();
                myPen.Dispose();
            }
            
        }

        /// <summary>
        /// Sets MaxWidth and MaxHeight before any image is shown.
        /// </summary>
        private void PanZoom_Load(object sender, EventArgs e)
        {
            PanZoom_Resize(this, new EventArgs());
        }

        /// <summary>
        /// Rebuilds the list from every track's events according to the combo box choice, keeping
        /// events that have a take and an accepted image extension. Selecting the first row
        /// afterwards loads it through lstEvents_SelectedIndexChanged.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {

            lstEvents.Items.Clear();
            lEvents.Clear();

            curEvent = null;

            bool DoThis;

            foreach (Track t in Common.cVegas.Project.Tracks)
            {
                foreach (TrackEvent evnt in t.Events)
                {
                    DoThis = false;


                    switch (cmbSelEvents.SelectedIndex)
                    {
                        // Case 0 keeps selected events on any track, and CheckFileType later drops
                        // files that are not images. Cases 1 and 2 keep only events on video
                        // tracks.
                        case 0:
                            if (evnt.Selected)
                            {
                                DoThis = true;
                            }
                            break;
                        case 1:
                            if (t.Selected && t.IsVideo())
                            {
                                DoThis = true;
                            }

                            break;
                        case 2:
                            if (t.IsVideo())
                            {
                                DoThis = true;
                            }

                            break;
                    }

                    // Events with no takes are excluded before CheckFileType reads ActiveTake.
                    if (evnt.Takes.Count == 0)
                    {
                        DoThis = false;

                    }

                    if (DoThis == true)
                    {
                        DoThis = CheckFileType(evnt);
                    }

                    if (DoThis == true)
                    {
                        int listInd = lstEvents.Items.Add(Path.GetFileName(evnt.ActiveTake.MediaPath));
                        EventList thisEvent = new EventList();
                        thisEvent.FileName = Path.GetFileName(evnt.ActiveTake.MediaPath);
                        thisEvent.FileEvent = evnt;
                        // The list index is stored so that rows with the same file name still map
                        // to their own events.
                        thisEvent.IndexNum = listInd;

                        lEvents.Add(thisEvent);
                    }
                }
            }


            if (lstEvents.Items.Count > 0)
            {
                lstEvents.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Loads the selected row's image and, unless the event already has exactly two keyframes,
        /// scans it for faces and proposes panels. Otherwise it shows the saved keyframes. The
        /// label shows the total scan time, which is 0 when no scan ran.
        /// </summary>
        private void lstEvents_SelectedIndexChanged(object sender, EventArgs e)
        {
            TimeSpan ScanComponent = new TimeSpan(0);
            TimeSpan totalTime = new TimeSpan(0);

            lblInfo.ForeColor = Color.Red;
            lblInfo.Text = "Scanning Image...";
            curEvent = null;

            foreach (EventList el in lEvents)
            {
                // Both the text and the index must match, because several rows can share a file
                // name.
                if ((el.FileName == lstEvents.Text) && (el.IndexNum == lstEvents.SelectedIndex))
                {
                    curEvent = el.FileEvent;
                }
            }

            if (curEvent == null)
            {
                lblInfo.Text = "";
                lblInfo.ForeColor = Color.Black;
                return;
            }

            // An event with a negative index is treated as removed from the timeline. A blank
            // preview is shown and the panels are left unchanged.
            if (curEvent.Index < 0)
            {
                lblInfo.Text = lstEvents.Text + "\r\nhas been removed\r\nfrom the timeline.\r\nPlease refresh the list";
                lblInfo.ForeColor = Color.Black;
                pctPanZoom.Image = new Bitmap(1, 1);
                return;
            }

            Size thisSiz = this.ShowPic();

            Common.cVegas.UpdateUI();

            VideoMotionKeyframes thisKeyframes = ((VideoEvent)curEvent).VideoMotion.Keyframes;

            String myRep = "";

            if (thisKeyframes.Count != 2) //if there isn't motion set then we scan for default
            {
                DateTime scanStart = DateTime.Now;


                FaceCount = 0;
                TrimCount = 0;
                // Runs up to four passes, but a pass scans only while no face has been found and
                // its quality setting is above 0. Skipped passes still add a near-zero time line
                // to myRep.
                for (int i=0;i < 4;i++)
                {
                    DateTime passStart = DateTime.Now;
                    int qualToUse = Common.sScan[i];

                    if (doScale)
                    {
                        qualToUse = Common.lScan[i];
                    }

                    if (FaceCount == 0)
                    {
                        if (qualToUse > 0)
                        {
                            FaceCount = iLocateFaces(qualToUse, Common.TrimSmallFaces);
                        }
                    }

                    ScanComponent = DateTime.Now - passStart;
                    myRep += "\r\nScan " + (i + 1) + " time: " + ScanComponent.TotalSeconds + " Seconds";
                }

                totalTime = DateTime.Now - scanStart;

                // Panels are placed after scanning because SetStartEnd reads TrimArray and
                // TrimCount.
                this.setPanels(thisSiz);
                Common.cVegas.UpdateUI();
                pctPanZoom.Focus();
                Refresh();
                // Under Mono the picture's repaint (after Refresh, and after its resize in
                // ShowPic) is still to come here; it is let through before the boxes go on it.
                Application.DoEvents();

                Common.WriteToLog("DrawFoundFaces = " + Common.DrawFoundFaces.ToString());

                if (Common.DrawFoundFaces) 
                {             
                    // Runs after the repaint has been let through, so the squares are not painted
                    // over at once.
                    DrawFoundFaceLocations(Common.DrawFacesColor);
                }

            }
            else
            {
                setPanels(thisSiz);
                pctPanZoom.Focus();
                Refresh();
            }

            
            lblInfo.Text = "Total Scan Time:\r\n" + totalTime.TotalSeconds + " Seconds";
            Common.WriteToLog(this.lblInfo.Text + "  " + FaceCount + " faces found");
            lblInfo.ForeColor = Color.Black;
        }

        /// <summary>
        /// The UndoBlock groups the keyframe changes into one undo step.
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            using (new UndoBlock("Set Pan/Crop on image"))
            {
                setPanCropFromPanels();
            }
        }

        /// <summary>
        /// Saves first and then moves to the next row, which loads and scans that image. Nothing
        /// moves on the last row.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            using (new UndoBlock("Set Pan/Crop on image - Next"))
            {
                setPanCropFromPanels();
            }
            if (lstEvents.SelectedIndex < (lstEvents.Items.Count - 1))
            {
                lstEvents.SelectedIndex++;
            }
        }

        private void btnPrev_Click(object sender, EventArgs e)
        {
            using (new UndoBlock("Set Pan/Crop on image - Previous"))
            {
                setPanCropFromPanels();
            }
            if (lstEvents.SelectedIndex > 0)
            {
                lstEvents.SelectedIndex--;
            }
        }

        /// <summary>
        /// Copies the start panel's position and size to the end panel, but not its rotation.
        /// Nudging Width up and back raises the panel's resize handling and leaves its size as it
        /// was.
        /// </summary>
        private void btnMatch_Click(object sender, EventArgs e)
        {
            panelEnd.MyLeft = panelStart.MyLeft;
            panelEnd.MyTop = panelStart.MyTop;
            panelEnd.MyWidth = panelStart.MyWidth;
            panelEnd.MyHeight = panelStart.MyHeight;
            panelEnd.Width = panelEnd.Width + 1;
            panelEnd.Width = panelEnd.Width - 1;
        }

        /// <summary>
        /// Swaps position, size and rotation between the two panels. Only the end panel is nudged
        /// afterwards.
        /// </summary>
        private void btnSwap_Click(object sender, EventArgs e)
        {
            Point startLocation = new Point(panelStart.MyLeft, panelStart.MyTop);
            Size startSize = new Size(panelStart.MyWidth, panelStart.MyHeight);
            int startRotate = panelStart.Rotate;
            panelStart.MyTop = panelEnd.MyTop;
            panelStart.MyLeft = panelEnd.MyLeft;
            panelStart.MyWidth = panelEnd.MyWidth;
            panelStart.MyHeight = panelEnd.MyHeight;
            panelStart.Rotate = panelEnd.Rotate;

            panelEnd.MyLeft = startLocation.X;
            panelEnd.MyTop = startLocation.Y;
            panelEnd.MyWidth = startSize.Width;
            panelEnd.MyHeight = startSize.Height;
            panelEnd.Rotate = startRotate;
            panelEnd.Width = panelEnd.Width + 1;
            panelEnd.Width = panelEnd.Width - 1;
        }

        /// <summary>
        /// Selecting each row in turn runs the full load, scan and proposal through
        /// lstEvents_SelectedIndexChanged, and the result is then saved in its own undo step.
        /// Events that already have two keyframes are recalled and written back. With 4 rows the
        /// bar shows 0, 25, 50 and 75, and it is hidden before it reaches 100.
        /// </summary>
        private void btnDoAll_Click(object sender, EventArgs e)
        {
            pbAll.Value = 0;
            pbAll.Visible = true;

            for (int i = 0; i < lstEvents.Items.Count; i++)
            {

                pbAll.Value = (100 * i) / lstEvents.Items.Count;
                lstEvents.SelectedIndex = i;
                using (new UndoBlock("Set Pan/Crop on image - " + lstEvents.Text))
                {
                    this.setPanCropFromPanels();
                }

            }

            pbAll.Visible = false;
        }

        /// <summary>
        /// Gives the panel the pixWidth computed in setPanels, then nudges its width so it handles
        /// the change.
        /// </summary>
        private void pctRedPix_DoubleClick(object sender, EventArgs e)
        {
            panelEnd.DepixelateWidth = this.pixWidth;
            panelEnd.Width = panelEnd.Width + 1;
            panelEnd.Width = panelEnd.Width - 1;
        }

        private void pctGreenPix_DoubleClick(object sender, EventArgs e)
        {
            panelStart.DepixelateWidth = this.pixWidth;
            panelStart.Width = panelStart.Width + 1;
            panelStart.Width = panelStart.Width - 1;
        }

        /// <summary>
        /// Both icon handlers apply the same rule, so the label stays visible while either icon is
        /// visible.
        /// </summary>
        private void pctRedPix_VisibleChanged(object sender, EventArgs e)
        {
            if (this.pctGreenPix.Visible || this.pctRedPix.Visible)
            {
                lblPix.Visible = true;
            }
            else
            {
                lblPix.Visible = false;
            }
        }

        private void pctGreenPix_VisibleChanged(object sender, EventArgs e)
        {
            if (this.pctGreenPix.Visible || this.pctRedPix.Visible)
            {
                lblPix.Visible = true;
            }
            else
            {
                lblPix.Visible = false;
            }
        }

        /// <summary>
        /// Applies the box's value, from −360 to 360 degrees, as the start panel's rotation. Width
        /// is nudged so the panel handles the change, and focus goes back to the panel.
        /// </summary>
        private void numGreen_ValueChanged(object sender, EventArgs e)
        {
            panelStart.Rotate = (int)numGreen.Value;
            panelStart.Width = panelStart.Width + 1;
            panelStart.Width = panelStart.Width - 1;
            panelStart.Focus();

        }

        /// <summary>
        /// Does the same for the end panel with the red box's value.
        /// </summary>
        private void numRed_ValueChanged(object sender, EventArgs e)
        {
            panelEnd.Rotate = (int)numRed.Value;
            panelEnd.Width = panelEnd.Width + 1;
            panelEnd.Width = panelEnd.Width - 1;
            panelEnd.Focus();

        }
    }
}
