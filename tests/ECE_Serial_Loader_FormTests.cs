/*
 * These xUnit tests drive the serial loader form against a bash script that serves the port path
 * and copies whatever reaches it into a temporary capture file. xUnit builds a new instance for
 * each test, so each test gets its own script process, which Dispose later kills before deleting
 * both paths. Each test shows the form, picks the port in the combo box, clicks the button, and
 * then checks the log text, that the button is enabled again, and either the captured bytes or
 * that no descriptor still holds the port.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace ECE_Serial_Loader.Tests
{
    // Each test runs with the stand-in serial device from stubs/ up; the README's test command
    // preloads its modem_lines.so, so that the port opens.
    public class ECE_Serial_Loader_FormTests : IDisposable
    {
        // Mono lists /dev/ttyUSB* among the serial ports.
        const string Port = "/dev/ttyUSB9";

        /// <summary>
        /// Passed to the script as its output path, and later compared with the bytes the send test
        /// wrote.
        /// </summary>
        readonly string received = Path.GetTempFileName();
        readonly Process device;

        public ECE_Serial_Loader_FormTests()
        {
            string script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/serial_device.sh");
            // The script path and the capture path are quoted so that spaces in them survive
            // bash's word splitting.
            device = Process.Start(new ProcessStartInfo("bash", "\"" + script + "\" " + Port + " \"" + received + "\"") { UseShellExecute = false });
            // This polls up to 100 times at 50 ms, about 5 seconds, until the script has created
            // the port path.
            for (int i = 0; i < 100 && !File.Exists(Port); i++)
            {
                Thread.Sleep(50);
            }
        }

        public void Dispose()
        {
            // WaitForExit follows Kill so the script has ended before its port path is deleted.
            device.Kill();
            device.WaitForExit();
            File.Delete(Port);
            File.Delete(received);
        }

        // Creates the form as Program does and shows it, so that Load runs.
        static ECE_Serial_Loader_Form ShowForm()
        {
            ECE_Serial_Loader_Form form = new ECE_Serial_Loader_Form();
            form.Show();
            return form;
        }

        [Fact]
        public void Start_OpensWindowWithLabelPortListButtonAndLog()
        {
            using (ECE_Serial_Loader_Form form = ShowForm())
            {
                Assert.True(form.Visible);
                Assert.Equal("Serial Port:", form.Controls["label1"].Text);
                Assert.IsType<ComboBox>(form.Controls["cb_serialports"]);
                Assert.Equal("Send File", form.Controls["btn_sendfile"].Text);
                Assert.True(((TextBox)form.Controls["tb_debug"]).Multiline);
            }
        }

        [Fact]
        public void Load_ListsTheSerialPorts()
        {
            using (ECE_Serial_Loader_Form form = ShowForm())
            {
                // Load must have filled the list with a set of names that includes the script's
                // path.
                Assert.Contains(Port, ((ComboBox)form.Controls["cb_serialports"]).Items.Cast<string>());
            }
        }

        [Fact]
        public void SendFile_PutsEveryByteOnThePortAndLogsTheCount()
        {
            // An odd length, so the last of the 2-byte writes holds one byte.
            byte[] music = { 0x00, 0x0A, 0xFF, 0x41, 0x0D };
            // A fresh random folder keeps an earlier test's file out of the way.
            string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            File.WriteAllBytes(Path.Combine(folder, "serial_music_file.mser"), music);
            // The current directory is process-wide, and the form is expected to find the music
            // file there by its bare name.
            Directory.SetCurrentDirectory(folder);

            using (ECE_Serial_Loader_Form form = ShowForm())
            {
                ((ComboBox)form.Controls["cb_serialports"]).SelectedItem = Port;
                ((Button)form.Controls["btn_sendfile"]).PerformClick();

                Assert.EndsWith("...Wrote 5 bytes to serial port\r\n", form.Controls["tb_debug"].Text);
                Assert.True(form.Controls["btn_sendfile"].Enabled);
            }
            // The script copies the data on its own schedule, so this polls for about 5 seconds
            // until the capture holds at least 5 bytes.
            for (int i = 0; i < 100 && new FileInfo(received).Length < music.Length; i++)
            {
                Thread.Sleep(50);
            }
            // The bytes must match exactly, so 0x00, 0x0A and 0x0D must all pass through
            // unaltered.
            Assert.Equal(music, File.ReadAllBytes(received));
        }

        [Fact]
        public void SendFile_WithTheFileMissing_ClosesThePortAndEnablesTheButton()
        {
            // This folder is empty, so the click finds no music file.
            Directory.SetCurrentDirectory(Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName);

            using (ECE_Serial_Loader_Form form = ShowForm())
            {
                ((ComboBox)form.Controls["cb_serialports"]).SelectedItem = Port;
                // PerformClick runs the handler on this thread, so its exception surfaces here.
                Assert.Throws<FileNotFoundException>(() => ((Button)form.Controls["btn_sendfile"]).PerformClick());

                Assert.True(form.Controls["btn_sendfile"].Enabled);
                // None of this process's files is the port's pseudo-terminal any more.
                ProcessStartInfo find = new ProcessStartInfo("find", "-L /proc/" + Process.GetCurrentProcess().Id + "/fd -samefile " + Port) { UseShellExecute = false, RedirectStandardOutput = true };
                // With -L, find follows each /proc fd link and prints any that are the port file,
                // so empty output means no descriptor is left open on it.
                Assert.Equal("", Process.Start(find).StandardOutput.ReadToEnd());
            }
        }

        [Fact]
        public void SendFile_WithNoPortChosen_LogsTheError()
        {
            using (ECE_Serial_Loader_Form form = ShowForm())
            {
                ((Button)form.Controls["btn_sendfile"]).PerformClick();

                // Equal rather than EndsWith means this error line is the only text in the log.
                Assert.Equal("**Error** Please select a COM PORT\r\n", form.Controls["tb_debug"].Text);
                Assert.True(form.Controls["btn_sendfile"].Enabled);
            }
        }
    }
}
