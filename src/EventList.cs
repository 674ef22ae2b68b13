using ScriptPortal.Vegas;

namespace Montage
{
    /// <summary>
    /// One entry of the image list: the file's name, its event and its place in the list.
    /// </summary>
    public class EventList
    {
        public string FileName;
        public TrackEvent FileEvent;
        public int IndexNum;
    }
}
