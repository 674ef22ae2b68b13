using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Montage
{
    /// <summary>
    /// A see-through layer over the preview that holds one pan/crop frame: the box MyLeft, MyTop,
    /// MyWidth, MyHeight in preview pixels, drawn in MyBackColor and turned by Rotate degrees about
    /// its centre. The frame is drawn on the picture itself, so the picture and whatever is drawn
    /// straight onto it (the found faces) show through; the first layer in listPanels hands the
    /// picture's mouse to the frame under it. A resize of the layer takes up the My* values.
    /// </summary>
    public class TransParentPanel : Panel
    {
        // How near an edge, in pixels, the mouse sizes the frame instead of moving it.
        private const int Grip = 6;
        private const int MinWidth = 16;

        public List<TransParentPanel> listPanels;
        public PictureBox PB;
        public NumericUpDown TB;
        public int MyLeft;
        public int MyTop;
        public int MyHeight;
        public Color MyBackColor;
        public int VidWidth;
        public int VidHeight;
        public float VidPAR = 1;
        public int DepixelateWidth = 0;

        private int myWidth;
        private int pixWidth;
        private int rotate;

        // The frame that the mouse drags, the edges it holds (-1, 0 or 1 on each axis; none to
        // move it), and where the drag began.
        private TransParentPanel dragged;
        private int dragX;
        private int dragY;
        private Point dragStart;
        private Rectangle frameStart;

        /// <summary>
        /// The layer's own window would hide what is drawn straight onto the picture, so it lies
        /// left of the picture, out of sight, at its full size.
        /// </summary>
        protected override void SetBoundsCore(int x, int y, int width, int height, BoundsSpecified specified)
        {
            base.SetBoundsCore(-width, y, width, height, specified);
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);

            if (Parent != null)
            {
                Parent.Paint += Picture_Paint;
                Parent.MouseDown += Picture_MouseDown;
                Parent.MouseMove += Picture_MouseMove;
                Parent.MouseUp += Picture_MouseUp;
            }
        }

        /// <summary>
        /// Setting the width sets the height in the project's shape, e.g. 320 gives 180 for a
        /// 1920x1080 project at pixel aspect 1.
        /// </summary>
        public int MyWidth
        {
            get { return myWidth; }
            set
            {
                myWidth = value;
                if (VidWidth > 0)
                {
                    MyHeight = (int)Math.Round(value * VidHeight / (VidWidth * VidPAR));
                }
                ShowPixelate();
            }
        }

        /// <summary>
        /// The narrowest frame that is not blown up beyond PixZoom; PB shows below it while the
        /// frame shows.
        /// </summary>
        public int PixWidth
        {
            get { return pixWidth; }
            set
            {
                pixWidth = value;
                ShowPixelate();
            }
        }

        public int Rotate
        {
            get { return rotate; }
            set
            {
                rotate = value;
                if (TB != null && TB.Value != value)
                {
                    TB.Value = value;
                }
            }
        }

        private void ShowPixelate()
        {
            if (PB != null)
            {
                PB.Visible = Visible && myWidth < pixWidth;
            }
        }

        private void Redraw()
        {
            if (Parent != null)
            {
                Parent.Invalidate();
            }
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            ShowPixelate();
            Redraw();
        }

        /// <summary>
        /// A DepixelateWidth waiting here becomes the width, about the same centre, once.
        /// </summary>
        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);

            if (DepixelateWidth > 0)
            {
                int cx = MyLeft + MyWidth / 2;
                int cy = MyTop + MyHeight / 2;
                MyWidth = DepixelateWidth;
                MyLeft = cx - MyWidth / 2;
                MyTop = cy - MyHeight / 2;
                DepixelateWidth = 0;
            }
            Redraw();
        }

        private void Picture_Paint(object sender, PaintEventArgs e)
        {
            if (Visible)
            {
                using (Pen pen = new Pen(MyBackColor, 2))
                {
                    e.Graphics.TranslateTransform(MyLeft + MyWidth / 2f, MyTop + MyHeight / 2f);
                    e.Graphics.RotateTransform(rotate);
                    e.Graphics.DrawRectangle(pen, -MyWidth / 2f, -MyHeight / 2f, MyWidth, MyHeight);
                    e.Graphics.ResetTransform();
                }
            }
        }

        /// <summary>
        /// The frame at a point of the picture, and the edges of it that the point lies on. Edges
        /// come first; inside, the smallest frame wins, so a frame within another can be reached.
        /// </summary>
        private TransParentPanel FrameAt(Point pt, out int edgeX, out int edgeY)
        {
            TransParentPanel inside = null;
            edgeX = 0;
            edgeY = 0;

            foreach (TransParentPanel p in listPanels)
            {
                if (!p.Visible)
                {
                    continue;
                }

                // The point in the frame's own axes, about its centre.
                double a = p.rotate * Math.PI / 180;
                double dx = pt.X - (p.MyLeft + p.MyWidth / 2.0);
                double dy = pt.Y - (p.MyTop + p.MyHeight / 2.0);
                double u = dx * Math.Cos(a) + dy * Math.Sin(a);
                double v = -dx * Math.Sin(a) + dy * Math.Cos(a);

                if (Math.Abs(u) > p.MyWidth / 2.0 + Grip || Math.Abs(v) > p.MyHeight / 2.0 + Grip)
                {
                    continue;
                }

                int ex = Math.Abs(Math.Abs(u) - p.MyWidth / 2.0) <= Grip ? Math.Sign(u) : 0;
                int ey = Math.Abs(Math.Abs(v) - p.MyHeight / 2.0) <= Grip ? Math.Sign(v) : 0;

                if (ex != 0 || ey != 0)
                {
                    edgeX = ex;
                    edgeY = ey;
                    return p;
                }
                if (inside == null || p.MyWidth < inside.MyWidth)
                {
                    inside = p;
                }
            }
            return inside;
        }

        /// <summary>
        /// Moves the frame by the mouse's move, or sizes it by the held edges in its shape: the
        /// opposite edges stay where they were.
        /// </summary>
        private void DragBy(Size move, int edgeX, int edgeY, Rectangle start)
        {
            if (edgeX == 0 && edgeY == 0)
            {
                MyLeft = start.Left + move.Width;
                MyTop = start.Top + move.Height;
                return;
            }

            double a = rotate * Math.PI / 180;
            double cos = Math.Cos(a);
            double sin = Math.Sin(a);
            double shape = VidHeight / (VidWidth * VidPAR);

            // The move along the frame's own axes, as a change of width.
            double growX = edgeX * (move.Width * cos + move.Height * sin);
            double growY = edgeY * (-move.Width * sin + move.Height * cos) / shape;
            double grow = edgeX == 0 ? growY : (edgeY == 0 ? growX : Math.Max(growX, growY));

            int width = Math.Max(MinWidth, (int)Math.Round(start.Width + grow));
            grow = width - start.Width;

            // The centre follows the held edges half way.
            double cu = edgeX * grow / 2;
            double cv = edgeY * grow * shape / 2;
            double cx = start.Left + start.Width / 2.0 + cu * cos - cv * sin;
            double cy = start.Top + start.Height / 2.0 + cu * sin + cv * cos;

            MyWidth = width;
            MyLeft = (int)Math.Round(cx - MyWidth / 2.0);
            MyTop = (int)Math.Round(cy - MyHeight / 2.0);
        }

        // The first layer alone follows the mouse, for every frame.
        private bool TakesMouse()
        {
            return listPanels != null && listPanels[0] == this;
        }

        private void Picture_MouseDown(object sender, MouseEventArgs e)
        {
            if (TakesMouse())
            {
                dragged = FrameAt(e.Location, out dragX, out dragY);
                if (dragged != null)
                {
                    dragStart = e.Location;
                    frameStart = new Rectangle(dragged.MyLeft, dragged.MyTop, dragged.MyWidth, dragged.MyHeight);
                }
            }
        }

        private void Picture_MouseMove(object sender, MouseEventArgs e)
        {
            if (!TakesMouse())
            {
                return;
            }

            if (dragged == null)
            {
                int ex, ey;
                TransParentPanel p = FrameAt(e.Location, out ex, out ey);
                Parent.Cursor = p == null ? Cursors.Default : (ex == 0 && ey == 0 ? Cursors.SizeAll : Cursors.Cross);
                return;
            }
            dragged.DragBy(new Size(e.X - dragStart.X, e.Y - dragStart.Y), dragX, dragY, frameStart);
            dragged.Redraw();
        }

        private void Picture_MouseUp(object sender, MouseEventArgs e)
        {
            dragged = null;
        }
    }
}
