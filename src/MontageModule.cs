/*
 * Connects the extension to the editor: InitializeModule keeps the Vegas handle, GetCustomCommands
 * builds the single command and hooks its Invoked event, and each invocation wraps a new
 * MontageForm in a docked window. InitializeModule must run before the command is invoked, because
 * the form receives the stored handle.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using ScriptPortal.Vegas;

namespace Montage
{
    /// <summary>
    /// The class that the editor loads: it offers one command, which opens MontageForm in a
    /// docked window.
    /// </summary>
    public class MontageModule : ICustomCommandModule
    {
        private Vegas myVegas;
        private CustomCommand myCommand;

        public void InitializeModule(Vegas vegas)
        {
            myVegas = vegas;
        }

        public ICollection GetCustomCommands()
        {
            // Kept in a field so HandleInvoked can pass it to each new MontageForm.
            myCommand = new CustomCommand(CommandCategory.View, "Montage");
            myCommand.DisplayName = "Montage";
            myCommand.Invoked += this.HandleInvoked;
            return new CustomCommand[] { myCommand };
        }

        private void HandleInvoked(object sender, EventArgs e)
        {
            DockableControl dock = new DockableControl("Montage");
            dock.DisplayName = "Montage";

            MontageForm form = new MontageForm(myVegas, myCommand);
            // The dock takes the form's designed size first; Fill then makes the form follow the
            // dock.
            dock.Size = form.Size;
            form.Dock = DockStyle.Fill;
            dock.Controls.Add(form);

            myVegas.LoadDockView(dock);
        }
    }
}
