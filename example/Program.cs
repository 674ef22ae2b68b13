// Plays the editor's part, and no more: it makes a project (1920x1080, pixel aspect 1) with one
// selected video track holding one selected five-second event for each image file named on the
// command line, loads the extension's module, invokes its command and runs the window until it is
// closed.
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace MontageExample
{
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            Vegas vegas = new Vegas();
            vegas.Project.Video.Width = 1920;
            vegas.Project.Video.Height = 1080;

            VideoTrack track = new VideoTrack();
            track.Selected = true;
            vegas.Project.Tracks.Add(track);

            foreach (string file in args)
            {
                string path = Path.GetFullPath(file);
                Size size = Size.Empty;
                try
                {
                    using (Image image = Image.FromFile(path))
                    {
                        size = image.Size;
                    }
                }
                catch (Exception)
                {
                    // The editor keeps an event whose media it can't read.
                }

                VideoEvent evnt = new VideoEvent(new Timecode(5000));
                evnt.Selected = true;
                evnt.Takes.Add(new Take(path, new VideoStream(size.Width, size.Height)));
                track.Events.Add(evnt);
            }

            ICustomCommandModule module = new Montage.MontageModule();
            module.InitializeModule(vegas);
            foreach (CustomCommand command in module.GetCustomCommands())
            {
                command.DoInvoke();
            }
            Application.Run(Application.OpenForms[0]);
        }
    }
}
