using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Montage;
using ScriptPortal.Vegas;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

// Plays the editor for the tests, as the example does, and reaches the pages' parts.
static class Host
{
    /// <summary>
    /// The path is built from the test assembly's location, not the working directory, so the image
    /// must sit in a data folder beside the built tests.
    /// </summary>
    public static readonly string Astronaut = Path.Combine(Path.GetDirectoryName(typeof(Host).Assembly.Location), "data", "astronaut.jpg");

    // A 1920x1080 project with one selected video track.
    public static Vegas NewVegas(params string[] files)
    {
        Vegas vegas = new Vegas();
        vegas.Project.Video.Width = 1920;
        vegas.Project.Video.Height = 1080;
        Track track = new VideoTrack();
        track.Selected = true;
        vegas.Project.Tracks.Add(track);
        foreach (string file in files)
        {
            AddImage(track, file, true);
        }
        return vegas;
    }

    public static VideoEvent AddImage(Track track, string file, bool selected)
    {
        // A file that is missing or not an image leaves the size at 0x0. The exception is
        // swallowed so that such events can still be listed and tested.
        Size size = Size.Empty;
        try
        {
            using (Image image = Image.FromFile(file)) { size = image.Size; }
        }
        catch (Exception) { }
        // Every event gets the length Timecode(4000), and the save test expects the end keyframe
        // at 4000 ms.
        VideoEvent evnt = new VideoEvent(new Timecode(4000));
        evnt.Selected = selected;
        evnt.Takes.Add(new Take(file, new VideoStream(size.Width, size.Height)));
        track.Events.Add(evnt);
        return evnt;
    }

    // Gray canvas with the astronaut at each point, written to a temporary file.
    public static string Compose(int width, int height, params Point[] at)
    {
        // A GUID in N format gives each composed image its own name, and the files are left in the
        // temp folder.
        string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".png");
        using (Bitmap canvas = new Bitmap(width, height))
        using (Graphics g = Graphics.FromImage(canvas))
        using (Image face = Image.FromFile(Astronaut))
        {
            g.Clear(Color.Gray);
            foreach (Point p in at)
            {
                g.DrawImage(face, p.X, p.Y, face.Width, face.Height);
            }
            canvas.Save(file, ImageFormat.Png);
        }
        return file;
    }

    // Runs the module's command as the editor does and returns the window it opened.
    public static Form Open(Vegas vegas)
    {
        ICustomCommandModule module = new MontageModule();
        module.InitializeModule(vegas);
        foreach (CustomCommand command in module.GetCustomCommands())
        {
            command.DoInvoke();
        }
        // The window is taken to be the last form in Application.OpenForms, so the command must
        // have left its window open.
        Form window = Application.OpenForms[Application.OpenForms.Count - 1];
        Application.DoEvents();
        return window;
    }

    public static MontageForm Montage(Form window)
    {
        // MontageForm is expected as the first child of the window's first control; any other
        // layout fails the cast.
        return (MontageForm)window.Controls[0].Controls[0];
    }

    // Shows the page and returns it.
    public static T Page<T>(Form window, int index) where T : Control
    {
        TabControl tabs = Get<TabControl>(Montage(window), "tabControl1");
        tabs.SelectedIndex = index;
        Application.DoEvents();
        return (T)tabs.TabPages[index].Controls[0];
    }

    public static T Get<T>(object o, string field)
    {
        // The field must be on the runtime type or be public on a base type; otherwise GetField
        // returns null and the call throws.
        return (T)o.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(o);
    }

    public static void Call(object o, string method, params object[] args)
    {
        MethodInfo found = null;
        // DeclaredOnly limits each lookup to one type, so the loop climbs the base types until it
        // finds the name. This is how it reaches protected handlers such as OnMouseDown, which are
        // declared on Control.
        for (Type t = o.GetType(); found == null; t = t.BaseType)
        {
            found = t.GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
        }
        found.Invoke(o, args);
    }

    // The Set Pan/Zoom page with its list refreshed; the first image is selected and scanned.
    public static PanZoom Refreshed(Form window)
    {
        PanZoom page = Page<PanZoom>(window, 0);
        Get<Button>(page, "btnRefresh").PerformClick();
        Application.DoEvents();
        return page;
    }

    public static void Select(PanZoom page, int index)
    {
        Get<ListBox>(page, "lstEvents").SelectedIndex = index;
        Application.DoEvents();
    }

    // The frame's box in image pixels.
    public static RectangleF Frame(PanZoom page, string panel)
    {
        TransParentPanel p = Get<TransParentPanel>(page, panel);
        // Panel coordinates are divided by ImPAR, so with ImPAR 0.5 a left of 100 becomes 200
        // image pixels.
        float scale = (float)Get<double>(page, "ImPAR");
        return new RectangleF(p.MyLeft / scale, p.MyTop / scale, p.MyWidth / scale, p.MyHeight / scale);
    }
}
