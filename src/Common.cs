/*
 * Holds process-wide static state shared by the extension's pages: the editor handle, the
 * settings, a log writer and one random generator. LoadParms reads parmFile line by line into the
 * settings fields and SaveParms writes every one back in the same Name=Value form, so the two must
 * agree on names and formats. MatchAspect reads cVegas, so cVegas has to be set before it is
 * called. WriteToLog stays silent until OpenLogFile has run.
 */
using System;
using System.Drawing;
using System.IO;
using ScriptPortal.Vegas;

namespace Montage
{
    /// <summary>
    /// The settings, the log and the helpers that the pages share.
    /// </summary>
    public static class Common
    {
        /// <summary>
        /// Read by MatchAspect for the project's output size; while it is null, MatchAspect throws
        /// a NullReferenceException.
        /// </summary>
        public static Vegas cVegas;
        /// <summary>
        /// Path used by both LoadParms and SaveParms; set it before either is called.
        /// </summary>
        public static string parmFile = "";
        public static string progPath = "";
        /// <summary>
        /// One shared generator, so GetRandomNum and GetZoomDir draw from a single sequence.
        /// </summary>
        public static Random random = new Random();

        // 0 while this copy is unregistered.
        public static int IsFull = 0;

        // The settings, read by LoadParms and written by SaveParms.
        public static bool SearchForFaces = true;
        /// <summary>
        /// LoadParms replaces the whole array with however many comma-separated numbers the file
        /// holds, so its length can differ from four.
        /// </summary>
        public static int[] sScan = { 2, 3, 4, 0 };    // scan quality of each pass; 0 or less skips it
        public static int[] lScan = { 1, 2, 0, 0 };    // the same for large images
        public static int iAccuracy = 3;
        public static int maxfaces = 32;
        public static bool TrimSmallFaces = true;
        public static int MinTrimPercent = 5;
        public static bool ScaleLarge = true;
        public static int LargeSize = 2000;
        public static bool DrawFoundFaces = false;
        /// <summary>
        /// Saved as its ToArgb integer and read back with FromArgb, so it round-trips as an ARGB
        /// value, not as a colour name.
        /// </summary>
        public static Color DrawFacesColor = Color.Yellow;
        public static int WideMinWidthPct = 40;
        public static int WideMaxWidthPct = 90;
        public static int TallMinWidthPct = 50;
        public static int TallMaxWidthPct = 100;
        public static int PixZoom = 20;
        public static bool PanNoFaces = false;
        public static bool ShowGroup = false;
        public static bool ReduceInterlaceFlicker = false;

        /// <summary>
        /// Opened with AutoFlush, so each line reaches the file as it is written; null until
        /// OpenLogFile runs.
        /// </summary>
        private static StreamWriter logFile;

        public static void OpenLogFile(string fileName)
        {
            // Closing a writer left by an earlier call releases that file before the new one is
            // opened, possibly on the same path.
            if (logFile != null)
            {
                logFile.Close();
            }
            // false means overwrite: each call starts the named file empty.
            logFile = new StreamWriter(fileName, false);
            logFile.AutoFlush = true;
        }

        /// <summary>
        /// Does nothing until OpenLogFile has run.
        /// </summary>
        public static void WriteToLog(string text)
        {
            if (logFile != null)
            {
                // Each line is a millisecond timestamp, two spaces, then the text.
                logFile.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + "  " + text);
            }
        }

        public static void creg()
        {
            // Stores 1 or 0, which About tests against 0.
            IsFull = Registration.IsRegistered() ? 1 : 0;
        }

        /// <summary>
        /// One Name=Value a line; with no file the defaults stand.
        /// </summary>
        public static void LoadParms()
        {
            // A missing file leaves every field at its current value.
            if (!File.Exists(parmFile))
            {
                return;
            }

            foreach (string line in File.ReadAllLines(parmFile))
            {
                int eq = line.IndexOf('=');
                // Lines without '=' are skipped; everything after the first '=' is the value, so a
                // value may itself contain '='.
                if (eq < 0)
                {
                    continue;
                }
                string v = line.Substring(eq + 1).Trim();

                // Unknown names fall through the switch and are ignored; a malformed value makes
                // bool.Parse or int.Parse throw, which ends the load with the fields read so far
                // already changed.
                switch (line.Substring(0, eq).Trim())
                {
                    case "SearchForFaces": SearchForFaces = bool.Parse(v); break;
                    // For example "2,3,4,0" becomes {2, 3, 4, 0}; string.Join in SaveParms writes
                    // the same form.
                    case "sScan": sScan = Array.ConvertAll(v.Split(','), int.Parse); break;
                    case "lScan": lScan = Array.ConvertAll(v.Split(','), int.Parse); break;
                    case "iAccuracy": iAccuracy = int.Parse(v); break;
                    case "maxfaces": maxfaces = int.Parse(v); break;
                    case "TrimSmallFaces": TrimSmallFaces = bool.Parse(v); break;
                    case "MinTrimPercent": MinTrimPercent = int.Parse(v); break;
                    case "ScaleLarge": ScaleLarge = bool.Parse(v); break;
                    case "LargeSize": LargeSize = int.Parse(v); break;
                    case "DrawFoundFaces": DrawFoundFaces = bool.Parse(v); break;
                    // Inverse of ToArgb in SaveParms: the value is the signed ARGB integer, e.g.
                    // -256 for opaque yellow.
                    case "DrawFacesColor": DrawFacesColor = Color.FromArgb(int.Parse(v)); break;
                    case "WideMinWidthPct": WideMinWidthPct = int.Parse(v); break;
                    case "WideMaxWidthPct": WideMaxWidthPct = int.Parse(v); break;
                    case "TallMinWidthPct": TallMinWidthPct = int.Parse(v); break;
                    case "TallMaxWidthPct": TallMaxWidthPct = int.Parse(v); break;
                    case "PixZoom": PixZoom = int.Parse(v); break;
                    case "PanNoFaces": PanNoFaces = bool.Parse(v); break;
                    case "ShowGroup": ShowGroup = bool.Parse(v); break;
                    case "ReduceInterlaceFlicker": ReduceInterlaceFlicker = bool.Parse(v); break;
                }
            }
        }

        public static void SaveParms()
        {
            // Booleans are written by ToString as True or False, which bool.Parse reads back since
            // it ignores case; the file is overwritten whole on each call.
            File.WriteAllLines(parmFile, new string[] {
                "SearchForFaces=" + SearchForFaces,
                "sScan=" + string.Join(",", sScan),
                "lScan=" + string.Join(",", lScan),
                "iAccuracy=" + iAccuracy,
                "maxfaces=" + maxfaces,
                "TrimSmallFaces=" + TrimSmallFaces,
                "MinTrimPercent=" + MinTrimPercent,
                "ScaleLarge=" + ScaleLarge,
                "LargeSize=" + LargeSize,
                "DrawFoundFaces=" + DrawFoundFaces,
                "DrawFacesColor=" + DrawFacesColor.ToArgb(),
                "WideMinWidthPct=" + WideMinWidthPct,
                "WideMaxWidthPct=" + WideMaxWidthPct,
                "TallMinWidthPct=" + TallMinWidthPct,
                "TallMaxWidthPct=" + TallMaxWidthPct,
                "PixZoom=" + PixZoom,
                "PanNoFaces=" + PanNoFaces,
                "ShowGroup=" + ShowGroup,
                "ReduceInterlaceFlicker=" + ReduceInterlaceFlicker });
        }

        /// <summary>
        /// A whole number from min to max, both included.
        /// </summary>
        public static int GetRandomNum(int min, int max)
        {
            // Random.Next excludes its upper bound, hence max + 1: GetRandomNum(1, 3) returns 1, 2
            // or 3. If min is greater than max, Next throws ArgumentOutOfRangeException.
            return random.Next(min, max + 1);
        }

        public static bool GetZoomDir()
        {
            // Next(2) yields 0 or 1, so each call returns true with even odds.
            return random.Next(2) == 1;
        }

        /// <summary>
        /// Gives every keyframe of the event the project's output aspect, e.g. 16:9 for 1920x1080
        /// at pixel aspect 1. Each keeps its width, its centre and its angle.
        /// </summary>
        public static void MatchAspect(TrackEvent evnt)
        {
            VideoProperties video = cVegas.Project.Video;
            // Output aspect: 1920 * 1.0 / 1080 = 1.777..., that is 16:9.
            double aspect = video.Width * video.PixelAspectRatio / video.Height;
            // The cast demands a video event; any other kind of event throws InvalidCastException.
            VideoMotionKeyframes keyframes = ((VideoEvent)evnt).VideoMotion.Keyframes;

            for (int i = 0; i < keyframes.Count; i++)
            {
                VideoMotionKeyframe kf = keyframes[i];
                double angle = kf.Rotation;
                // The centre is the midpoint of two opposite corners, which stays correct for a
                // rotated rectangle.
                float cx = (kf.TopLeft.X + kf.BottomRight.X) / 2;
                float cy = (kf.TopLeft.Y + kf.BottomRight.Y) / 2;
                // The width is taken as the length of the top edge, so a rotated keyframe still
                // gives its true width.
                float halfWidth = (float)Math.Sqrt(Math.Pow(kf.TopRight.X - kf.TopLeft.X, 2) + Math.Pow(kf.TopRight.Y - kf.TopLeft.Y, 2)) / 2;
                // For example a half width of 960 at aspect 16/9 gives a half height of 540.
                float halfHeight = (float)(halfWidth / aspect);

                // The new bounds are built upright about the same centre, so rotating by the saved
                // angle afterwards restores the keyframe's earlier tilt.
                kf.Bounds = new VideoMotionBounds(new VideoMotionVertex(cx - halfWidth, cy - halfHeight), new VideoMotionVertex(cx + halfWidth, cy - halfHeight),
                    new VideoMotionVertex(cx + halfWidth, cy + halfHeight), new VideoMotionVertex(cx - halfWidth, cy + halfHeight));
                kf.RotateBy(angle);
            }
        }

        public static MediaStream GetActiveMediaStream(TrackEvent evnt)
        {
            return evnt.ActiveTake.MediaStream;
        }
    }
}
