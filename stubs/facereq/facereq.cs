// Stand-in for the native face finder (tpp.facereq and tpp.facereq64), which can't be had here.
// It hands the search on to the facedetect program (Debian package facedetect), which prints one
// "x y w h" line for each face it finds in an image file.
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;

namespace tpp
{
    public class facereq
    {
        // A face: its centre and its width, in the image's own pixels.
        public struct FACE
        {
            public int xc;
            public int yc;
            public int w;
        }

        // The longest side that a large image is scaled down to when SetScaleFactor asks for it.
        private const int ScaledSize = 1024;

        // What a handle stands for. facedetect has no settings for quality and accuracy; they are
        // only kept.
        private class ImageState
        {
            public Bitmap Image;
            public int Quality;
            public int Accuracy;
            public bool Scale;
        }

        private static ImageState State(IntPtr handle)
        {
            return (ImageState)GCHandle.FromIntPtr(handle).Target;
        }

        public static IntPtr LoadImageFromHBITMAP(IntPtr hbitmap)
        {
            ImageState state = new ImageState();
            state.Image = Image.FromHbitmap(hbitmap);
            return GCHandle.ToIntPtr(GCHandle.Alloc(state));
        }

        public static void SetQuality(IntPtr handle, int quality)
        {
            State(handle).Quality = quality;
        }

        public static void SetAccuracy(IntPtr handle, int accuracy)
        {
            State(handle).Accuracy = accuracy;
        }

        public static void SetScaleFactor(IntPtr handle, bool scale)
        {
            State(handle).Scale = scale;
        }

        public static unsafe uint FindFaces(IntPtr handle, FACE* faces, int max)
        {
            ImageState state = State(handle);
            Bitmap image = state.Image;
            double scale = 1;
            int longest = Math.Max(image.Width, image.Height);

            if (state.Scale && longest > ScaledSize)
            {
                scale = (double)ScaledSize / longest;
            }

            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
            uint count = 0;

            try
            {
                using (Bitmap searched = new Bitmap(image, (int)(image.Width * scale), (int)(image.Height * scale)))
                {
                    searched.Save(file, ImageFormat.Png);
                }

                ProcessStartInfo start = new ProcessStartInfo("facedetect", "\"" + file + "\"");
                start.UseShellExecute = false;
                start.RedirectStandardOutput = true;

                using (Process finder = Process.Start(start))
                {
                    string line;
                    while ((line = finder.StandardOutput.ReadLine()) != null)
                    {
                        string[] box = line.Split(' ');
                        if (count < max && box.Length == 4)
                        {
                            int x = int.Parse(box[0]), y = int.Parse(box[1]), w = int.Parse(box[2]), h = int.Parse(box[3]);
                            faces[count].xc = (int)((x + w / 2.0) / scale);
                            faces[count].yc = (int)((y + h / 2.0) / scale);
                            faces[count].w = (int)(w / scale);
                            count++;
                        }
                    }
                    finder.WaitForExit();
                }
            }
            finally
            {
                File.Delete(file);
            }
            return count;
        }

        public static void ReleaseImage(IntPtr handle)
        {
            GCHandle state = GCHandle.FromIntPtr(handle);
            ((ImageState)state.Target).Image.Dispose();
            state.Free();
        }
    }

    // The 64-bit entry points: the same members, inherited from facereq.
    public class facereq64 : facereq
    {
    }
}
