/*
 * Exercises the program's start-up pieces against a prepared share: the options form that checks
 * server and share names, the copy and load of the till configuration, the demo dialog that
 * deletes its marker file, and the error log. The tests drive real WinForms forms, found by
 * control name, so each form must be shown before its controls are used.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Prise_de_commande_PRIVIVAN.Helpers;
using Prise_de_commande_PRIVIVAN.Model;
using Prise_de_commande_PRIVIVAN.View;
using Xunit;

namespace Prise_de_commande_PRIVIVAN.Tests
{
    public class StartTests
    {
        [Fact]
        public void OptionsView_RefusesAnEmptyServerOrShareInRed()
        {
            // A blank server with a filled share must fail validation and paint the server box
            // red, and filling the server must then pass.
            using (var view = new OptionsView(new Options()))
            {
                view.Show();
                TextBox server = (TextBox)view.Controls.Find("ServerName", true)[0];
                TextBox share = (TextBox)view.Controls.Find("ShareName", true)[0];
                share.Text = "caisse";

                Assert.False(view.Validate());
                Assert.Equal(Color.Red, server.BackColor);

                server.Text = "srv";
                Assert.True(view.Validate());
            }

            // With the server set and focus placed on it, the blank share is still checked and
            // painted red.
            using (var view = new OptionsView(new Options { ServerName = "srv" }))
            {
                view.Show();
                view.Controls.Find("ServerName", true)[0].Focus();

                Assert.False(view.Validate());
                Assert.Equal(Color.Red, view.Controls.Find("ShareName", true)[0].BackColor);
            }
        }

        [Fact]
        public void LaterStart_CopiesTheTillConfigurationWithItsImagesAndLoadsIt()
        {
            // The image flag is expected to copy the configuration pictures into the working
            // folder: E1 gets an image and E2, which has none, stays null.
            Share.Start(images: true);

            Assert.True(File.Exists(Path.Combine(Share.Working, "Configuration", "salade.png")));
            Assert.Equal("Table 1", Share.Table("1").Caption);
            Assert.Equal("SALLE", Share.Table("1").ServiceZone);
            Assert.Equal("Marie", Share.Waiter("1").FirstName);
            Assert.NotNull(Program.RestaurantConfiguration.Items["E1"].Image);
            Assert.Null(Program.RestaurantConfiguration.Items["E2"].Image);
            Assert.Equal("SALLE", Program.Options.ServiceArea);
        }

        [Fact]
        public void DemoDialog_TickedBoxDeletesTheMarker()
        {
            Share.Start();
            // An empty marker file is enough; the dialog only has to delete it.
            File.WriteAllText(Program.DemoFile, "");

            using (var dialog = new DemoDialogView())
            {
                dialog.Show();
                ((CheckBox)dialog.Controls.Find("checkBox", true)[0]).Checked = true;
                ((Button)dialog.Controls.Find("OkBtn", true)[0]).PerformClick();
                // A ticked box with OK is expected to answer Yes.
                Assert.Equal(DialogResult.Yes, dialog.DialogResult);
                dialog.Close();
            }

            Assert.False(File.Exists(Program.DemoFile));
        }

        [Fact]
        public void Log_AppendsTheInnermostCategoryAndTheMessage()
        {
            Share.Reset();

            // The log line must name the innermost exception's type, IOException here, with the
            // outer message, and start with the version prefix.
            Logger.Log(new InvalidOperationException("envoi impossible", new IOException("disque")));

            string log = File.ReadAllText(Path.Combine(Share.Working, "privivan.errors.txt"));
            Assert.Contains("[IOException] envoi impossible", log);
            Assert.StartsWith("v1.0 @ ", log);
        }
    }
}
