// Stand-in for the video editor's scripting API (ScriptPortal.Vegas): the project, its tracks
// and events, and the pan/crop keyframes of a video event. It keeps this state so that what the
// extension writes can be read back.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace ScriptPortal.Vegas
{
    public class Project
    {
        public VideoProperties Video { get; } = new VideoProperties();
        public List<Track> Tracks { get; } = new List<Track>();
    }

    public class VideoProperties
    {
        public int Width { get; set; }
        public int Height { get; set; }
        public double PixelAspectRatio { get; set; } = 1;
    }

    public abstract class Track
    {
        protected Track()
        {
            Events = new TrackEvents(this);
        }

        public TrackEvents Events { get; }
        public bool Selected { get; set; }
        public abstract bool IsVideo();
    }

    public class VideoTrack : Track
    {
        public override bool IsVideo() { return true; }
    }

    public class TrackEvents : Collection<TrackEvent>
    {
        private readonly Track owner;

        internal TrackEvents(Track owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, TrackEvent item)
        {
            item.Track = owner;
            base.InsertItem(index, item);
        }

        protected override void RemoveItem(int index)
        {
            this[index].Track = null;
            base.RemoveItem(index);
        }
    }

    public abstract class TrackEvent
    {
        internal Track Track;

        public bool Selected { get; set; }
        public Timecode Length { get; set; }
        public List<Take> Takes { get; } = new List<Take>();

        // The first take is the active one.
        public Take ActiveTake
        {
            get { return Takes.Count > 0 ? Takes[0] : null; }
        }

        // The event's place on its track, or -1 once it has been removed from it.
        public int Index
        {
            get { return Track == null ? -1 : Track.Events.IndexOf(this); }
        }
    }

    public class VideoEvent : TrackEvent
    {
        private VideoMotion motion;

        public VideoEvent(Timecode length)
        {
            Length = length;
        }

        public bool ReduceInterlace { get; set; }

        // Made when first asked for, with one keyframe at 0 that covers the active take's frame.
        public VideoMotion VideoMotion
        {
            get
            {
                if (motion == null)
                {
                    VideoStream stream = ActiveTake == null ? null : ActiveTake.MediaStream as VideoStream;
                    motion = stream == null ? new VideoMotion(0, 0) : new VideoMotion(stream.Width, stream.Height);
                }
                return motion;
            }
        }
    }

    public class Take
    {
        public Take(string mediaPath, MediaStream mediaStream)
        {
            MediaPath = mediaPath;
            MediaStream = mediaStream;
        }

        public string MediaPath { get; }
        public MediaStream MediaStream { get; }
    }

    public abstract class MediaStream
    {
    }

    public enum VideoOutputRotation { None, Rotate90, Rotate180, Rotate270 }

    public class VideoStream : MediaStream
    {
        public VideoStream(int width, int height)
        {
            Width = width;
            Height = height;
        }

        public int Width { get; }
        public int Height { get; }
        public VideoOutputRotation Rotation { get; set; }
    }

    public class Timecode : IComparable<Timecode>
    {
        public Timecode(double milliseconds)
        {
            Milliseconds = milliseconds;
        }

        public double Milliseconds { get; }

        public int CompareTo(Timecode other)
        {
            return Milliseconds.CompareTo(other.Milliseconds);
        }
    }

    public class VideoMotion
    {
        internal VideoMotion(int width, int height)
        {
            Keyframes = new VideoMotionKeyframes(width, height);
            Keyframes.Add(new VideoMotionKeyframe(new Timecode(0)));
        }

        public VideoMotionKeyframes Keyframes { get; }
    }

    // Keyframes in time order.
    public class VideoMotionKeyframes
    {
        private readonly List<VideoMotionKeyframe> list = new List<VideoMotionKeyframe>();
        private readonly VideoMotionBounds fullFrame;

        internal VideoMotionKeyframes(int width, int height)
        {
            fullFrame = new VideoMotionBounds(new VideoMotionVertex(0, 0), new VideoMotionVertex(width, 0),
                new VideoMotionVertex(width, height), new VideoMotionVertex(0, height));
        }

        public int Count { get { return list.Count; } }

        public VideoMotionKeyframe this[int index] { get { return list[index]; } }

        // Replaces a keyframe at the same position. The new one starts as the nearest keyframe
        // before it, else the nearest after it, else the media's full frame.
        public void Add(VideoMotionKeyframe keyframe)
        {
            list.RemoveAll(k => k.Position.CompareTo(keyframe.Position) == 0);

            int after = list.FindIndex(k => k.Position.CompareTo(keyframe.Position) > 0);
            if (after < 0)
            {
                after = list.Count;
            }

            if (list.Count == 0)
            {
                keyframe.Bounds = fullFrame;
            }
            else
            {
                keyframe.CopyFrom(list[after > 0 ? after - 1 : 0]);
            }
            list.Insert(after, keyframe);
        }

        public void Remove(VideoMotionKeyframe keyframe)
        {
            list.Remove(keyframe);
        }
    }

    public struct VideoMotionVertex
    {
        public float X;
        public float Y;

        public VideoMotionVertex(float x, float y)
        {
            X = x;
            Y = y;
        }
    }

    public struct VideoMotionBounds
    {
        public VideoMotionVertex TopLeft;
        public VideoMotionVertex TopRight;
        public VideoMotionVertex BottomRight;
        public VideoMotionVertex BottomLeft;

        public VideoMotionBounds(VideoMotionVertex topLeft, VideoMotionVertex topRight,
            VideoMotionVertex bottomRight, VideoMotionVertex bottomLeft)
        {
            TopLeft = topLeft;
            TopRight = topRight;
            BottomRight = bottomRight;
            BottomLeft = bottomLeft;
        }
    }

    public class VideoMotionKeyframe
    {
        private VideoMotionBounds bounds;

        public VideoMotionKeyframe(Timecode position)
        {
            Position = position;
        }

        public Timecode Position { get; }
        public VideoMotionVertex TopLeft { get { return bounds.TopLeft; } }
        public VideoMotionVertex TopRight { get { return bounds.TopRight; } }
        public VideoMotionVertex BottomRight { get { return bounds.BottomRight; } }
        public VideoMotionVertex BottomLeft { get { return bounds.BottomLeft; } }

        // Radians, added up by RotateBy; setting Bounds makes the box upright again.
        public double Rotation { get; private set; }

        public VideoMotionBounds Bounds
        {
            get { return bounds; }
            set
            {
                bounds = value;
                Rotation = 0;
            }
        }

        internal void CopyFrom(VideoMotionKeyframe other)
        {
            bounds = other.bounds;
            Rotation = other.Rotation;
        }

        // Turns the four corners about their centre.
        public void RotateBy(double angle)
        {
            float cx = (bounds.TopLeft.X + bounds.TopRight.X + bounds.BottomRight.X + bounds.BottomLeft.X) / 4;
            float cy = (bounds.TopLeft.Y + bounds.TopRight.Y + bounds.BottomRight.Y + bounds.BottomLeft.Y) / 4;
            bounds.TopLeft = Turn(bounds.TopLeft, cx, cy, angle);
            bounds.TopRight = Turn(bounds.TopRight, cx, cy, angle);
            bounds.BottomRight = Turn(bounds.BottomRight, cx, cy, angle);
            bounds.BottomLeft = Turn(bounds.BottomLeft, cx, cy, angle);
            Rotation += angle;
        }

        private static VideoMotionVertex Turn(VideoMotionVertex v, float cx, float cy, double a)
        {
            return new VideoMotionVertex((float)(cx + (v.X - cx) * Math.Cos(a) - (v.Y - cy) * Math.Sin(a)),
                (float)(cy + (v.X - cx) * Math.Sin(a) + (v.Y - cy) * Math.Cos(a)));
        }
    }
}
