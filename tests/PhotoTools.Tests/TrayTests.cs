/*
 * Opens the PhotoBridgeTray window as a real form and pumps the message loop until its status
 * label reaches a given text. Its private controls are read through Env.Field to check the status
 * colours, the QR code, the address choice, reloading through View, the web link and the exit
 * prompts. Close releases what each form holds so the next test can open a fresh one. Answer
 * clicks a message box button from a timer, because an open box blocks the test.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Windows.Forms;
using PhotoBridgeTray;
using Xunit;

namespace PhotoTools.Tests
{
    public class TrayTests
    {
        /// <summary>Opens the tray window as Program does and waits for its checks.</summary>
        private static Form1 Open(Func<Form1, bool> done)
        {
            Form1 form = new Form1();
            form.Show();
            // When done is f => true, Pump returns before any round, so the form is used straight
            // after Show.
            Env.Pump(() => done(form), 20);
            return form;
        }

        /// <summary>
        /// Stops the timer before disposing so that no tick reaches a disposed form, and closes the
        /// form's UdpClient so its socket is released before the next Form1 opens its own.
        /// </summary>
        private static void Close(Form1 form)
        {
            ((System.Timers.Timer)Env.Field(form, "waitTm")).Stop();
            ((UdpClient)Env.Field(form, "server")).Close();
            ((NotifyIcon)Env.Field(form, "notifyIcon1")).Visible = false;
            form.Dispose();
        }

        private static Label Status(Form1 form)
        {
            return (Label)Env.Field(form, "labelStatus");
        }

        /// <summary>Answers the next message box with the given button; returns its caption.</summary>
        private static Func<string> Answer(DialogResult answer)
        {
            // The box is modal, so only a Windows Forms timer, which keeps ticking inside the
            // box's own message loop on this thread, can click it; the box is found by its type
            // name.
            string caption = null;
            Timer timer = new Timer { Interval = 200 };
            timer.Tick += (s, e) =>
            {
                Form box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm");
                if (box == null)
                    return;
                // Disposing the timer at the first box found means each call answers exactly one
                // box.
                timer.Dispose();
                caption = box.Text;
                // Button texts may carry an & mnemonic marker; removing it lets No match
                // DialogResult.No.ToString().
                box.Controls.OfType<Button>().First(b => b.Text.Replace("&", "") == answer.ToString()).PerformClick();
            };
            timer.Start();
            return () => caption;
        }

        [Fact]
        public void ChecksEndGreenWithTheServiceUp()
        {
            using (var service = Env.StartService())
            {
                // Waits up to 20 seconds for the status to contain text 50003 of the English file.
                Form1 form = Open(f => Status(f).Text.Contains(IniTool.GetText("50003", "English")));
                try
                {
                    Assert.Contains(IniTool.GetText("50002", "English"), Status(form).Text);
                    Assert.DoesNotContain(IniTool.GetText("50008", "English"), Status(form).Text);
                    Assert.Equal(Color.Green, Status(form).ForeColor);
                    Assert.Equal("Photo Service Status", form.Text);
                }
                finally
                {
                    Close(form);
                    service.Kill();
                }
            }
        }

        [Fact]
        public void ChecksEndRedWithTheServiceDownAgainAfterAReload()
        {
            // No service is started here, so the checks run until the status shows text 50005.
            Func<Form1, bool> timedOut = f => Status(f).Text.Contains(IniTool.GetText("50005", "English"));
            Form1 form = Open(timedOut);
            try
            {
                Assert.Contains(IniTool.GetText("50008", "English"), Status(form).Text);
                Assert.Contains(IniTool.GetText("50004", "English"), Status(form).Text);
                Assert.Equal(Color.Red, Status(form).ForeColor);
                ((ToolStripMenuItem)Env.Field(form, "ViewToolStripMenuItem")).PerformClick();
                // Right after the click the status no longer holds text 50005, which shows that
                // View restarted the checks instead of keeping the old result.
                Assert.False(timedOut(form));
                Assert.True(Env.Pump(() => timedOut(form), 20));
                Assert.Equal(Color.Red, Status(form).ForeColor);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void QrCodeDecodesToTheWebAddress()
        {
            Form1 form = Open(f => true);
            try
            {
                string address = ((TextBox)Env.Field(form, "textBoxWebAddress")).Text;
                Assert.StartsWith("http://192.0.2.", address);
                Bitmap qr = (Bitmap)((PictureBox)Env.Field(form, "pictureBoxQR")).Image;
                // Decoding the bitmap with ZXing.Net shows that the QR code holds exactly the
                // address in the text box.
                Assert.Equal(address, new ZXing.BarcodeReader().Decode(qr).Text);
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ChoosingAnotherAddressSavesItsMacAndReloads()
        {
            IniTool setting = new IniTool(Env.Setting);
            Form1 form = Open(f => true);
            try
            {
                ComboBox combo = (ComboBox)Env.Field(form, "comboBoxIP");
                // The test machine must offer two usable addresses, so that there is another one
                // to choose.
                Assert.Equal(2, combo.Items.Count);
                string other = (string)combo.Items.Cast<object>().First(i => (string)i != combo.Text);
                // Setting SelectedItem runs the form's change handling at once, which saves that
                // adapter's MAC as forceMac and rebuilds the address with port 8889, since no
                // port.txt exists.
                combo.SelectedItem = other;
                AdaptInfo chosen = IPTool.GetAdapterInfo().Single(a => a.ip == other);
                Assert.Equal(chosen.mac, setting.ReadIniFile("Common", "forceMac"));
                Assert.Equal(other, combo.Text);
                Assert.Equal("http://" + other + ":8889/", ((TextBox)Env.Field(form, "textBoxWebAddress")).Text);
            }
            finally
            {
                // Clearing forceMac lets later forms choose their default address again.
                setting.WriteIniFile("Common", "forceMac", "");
                Close(form);
            }
        }

        [Fact]
        public void ViewShowsTheWindowAgainAfterReloading()
        {
            Form1 form = Open(f => true);
            try
            {
                form.Hide();
                // The file is written while the form is hidden, so only a reload through View can
                // bring port 9000 into the address.
                File.WriteAllText(Path.Combine(Env.Dir, "port.txt"), "9000");
                ((ToolStripMenuItem)Env.Field(form, "ViewToolStripMenuItem")).PerformClick();
                Assert.True(form.Visible);
                Assert.Equal("View", ((ToolStripMenuItem)Env.Field(form, "ViewToolStripMenuItem")).Text);
                Assert.EndsWith(":9000/", ((TextBox)Env.Field(form, "textBoxWebAddress")).Text);
            }
            finally
            {
                File.Delete(Path.Combine(Env.Dir, "port.txt"));
                Close(form);
            }
        }

        [Fact]
        public void WebLinkOpensTheAddressInTheBrowser()
        {
            // The file named by OPENED_ADDRESSES must end up holding the opened address followed
            // by a newline; it is deleted first so that lines from an earlier run do not count.
            string opened = Environment.GetEnvironmentVariable("OPENED_ADDRESSES");
            File.Delete(opened);
            Form1 form = Open(f => true);
            try
            {
                LinkLabel link = (LinkLabel)Env.Field(form, "linkLabelWeb");
                // OnLinkClicked is protected, so reflection raises the click on the first link
                // just as a user click would.
                Env.Call(link, "OnLinkClicked", new LinkLabelLinkClickedEventArgs(link.Links[0]));
                Env.Pump(() => File.Exists(opened) && File.ReadAllText(opened).EndsWith("\n"), 10);
                Assert.Equal("http://photo.example\n", File.ReadAllText(opened));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ClosingAsksAndKeepsTheWindowOnNo()
        {
            Form1 form = Open(f => true);
            try
            {
                Func<string> caption = Answer(DialogResult.No);
                form.Close();
                Assert.Equal(IniTool.GetText("40007", "English"), caption());
                Assert.True(form.Visible);
                Assert.False((bool)Env.Field(form, "_shouldStop"));
            }
            finally
            {
                Close(form);
            }
        }

        [Fact]
        public void ExitAsksAndEndsOnlyOnYes()
        {
            Form1 form = Open(f => true);
            try
            {
                Func<string> caption = Answer(DialogResult.No);
                ((ToolStripMenuItem)Env.Field(form, "ExitToolStripMenuItem")).PerformClick();
                Assert.Equal(IniTool.GetText("40007", "English"), caption());
                Assert.False(form.IsDisposed);
                Assert.True(((NotifyIcon)Env.Field(form, "notifyIcon1")).Visible);
                Assert.False((bool)Env.Field(form, "_shouldStop"));
                // A new Answer is needed, because the first one disposed its timer after clicking
                // No.
                caption = Answer(DialogResult.Yes);
                ((ToolStripMenuItem)Env.Field(form, "ExitToolStripMenuItem")).PerformClick();
                Assert.Equal(IniTool.GetText("40007", "English"), caption());
                Assert.True(form.IsDisposed);
                Assert.False(((NotifyIcon)Env.Field(form, "notifyIcon1")).Visible);
                Assert.True((bool)Env.Field(form, "_shouldStop"));
            }
            finally
            {
                Close(form);
            }
        }
    }
}
