// Stand-in for the video editor's scripting API (ScriptPortal.Vegas), which can't be had here.
// It holds only what the extension and the example host call, and does no host work: no
// rendering and no timeline. A docked control is shown in a plain window.
using System;
using System.Collections;
using System.Windows.Forms;

namespace ScriptPortal.Vegas
{
    public class Vegas
    {
        public Project Project { get; } = new Project();

        // The editor redraws its timeline here; the stand-in has none.
        public void UpdateUI()
        {
        }

        public void LoadDockView(DockableControl control)
        {
            Form window = new Form();
            window.Text = control.DisplayName;
            window.ClientSize = control.Size;
            control.Dock = DockStyle.Fill;
            window.Controls.Add(control);
            window.Show();

            // Under Mono a form scales its children after its own resize has laid them out; a
            // second size lays them out again to the window.
            window.Width = window.Width + 1;
            window.Width = window.Width - 1;
        }
    }

    public interface ICustomCommandModule
    {
        void InitializeModule(Vegas vegas);
        ICollection GetCustomCommands();
    }

    public enum CommandCategory { View }

    public class CustomCommand
    {
        public CustomCommand(CommandCategory category, string name)
        {
        }

        public string DisplayName { get; set; }

        public event EventHandler Invoked;

        // What the editor does when the user picks the command.
        public void DoInvoke()
        {
            if (Invoked != null)
            {
                Invoked(this, EventArgs.Empty);
            }
        }
    }

    public class DockableControl : UserControl
    {
        public DockableControl(string name)
        {
            Name = name;
        }

        public string DisplayName { get; set; }
    }

    // The editor gathers the changes made inside one block into one undo step; the stand-in has
    // no undo.
    public sealed class UndoBlock : IDisposable
    {
        public UndoBlock(string name)
        {
        }

        public void Dispose()
        {
        }
    }
}
