using System;
using System.IO.Ports;
using System.Linq;
using System.Windows.Forms;
using System.IO;


namespace ECE_Serial_Loader
{
    public partial class ECE_Serial_Loader_Form : Form
    {
        public ECE_Serial_Loader_Form()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // The list is filled once at load, so ports attached later appear only after a
            // restart.
            String[] portnames = SerialPort.GetPortNames();

            for (int i = 0; i < portnames.Length; i++)
            {
                cb_serialports.Items.Add(portnames[i]);
            }
        }

        private void btn_sendfile_Click(object sender, EventArgs e)
        {
            String comport;
            SerialPort serialport;
            int bytes_written = 0;
            // A relative path, so it resolves against the working folder.
            String path = "serial_music_file.mser";

            btn_sendfile.Enabled = false;

            // SelectedIndex is -1 when nothing is chosen, including when no ports were found.
            if (cb_serialports.SelectedIndex >= 0)
            {
                comport = cb_serialports.SelectedItem.ToString();

                tb_debug.Text += "Selected COM PORT: \"" + comport + "\"\r\n";

                // The device must use the same settings: 921600 baud, no parity, 8 data bits, two
                // stop bits.
                serialport = new SerialPort(comport, 921600, Parity.None, 8, StopBits.Two);

                try
                {
                    // Open the port.
                    serialport.Open();

                    tb_debug.Text += "Opened COM PORT: \"" + comport + "\"\r\n";

                    // Open the file.
                    using (FileStream fs = File.OpenRead(path))
                    {
                        tb_debug.Text += "Reading from file: \"" + path + "\"\r\n";
                    
                        // Initialize a new instance of the BinaryReader class.
                        using (BinaryReader reader = new BinaryReader(fs))
                        {
                            tb_debug.Text += "Writing to Serial Port, Please wait...\r\n";
                            // Read in all pairs.
                            // Until the BaseStream.Position is the same as the
                            // length of the file, you can read in. 
                            while (reader.BaseStream.Position != reader.BaseStream.Length)
                            {
                                // Near the end of an odd-length file this returns one byte, so
                                // data.Length is written and counted rather than 2; a 5-byte file goes
                                // out as 2, 2, 1 and logs 5.
                                byte[] data = reader.ReadBytes(2);

                                // Write that to the Serial Port.
                                serialport.Write(data, 0, data.Length);
                            
                                // increment the number of bytes you wrote.
                                bytes_written += data.Length;
                            }
                        }
                    }
                }
                finally
                {
                    // Close the port and enable the button again, also when an open or a write throws.
                    serialport.Close();
                    btn_sendfile.Enabled = true;
                }

                tb_debug.Text += "...Wrote " + bytes_written.ToString() + " bytes to serial port\r\n";
            }
            else
            {
                tb_debug.Text += "**Error** Please select a COM PORT\r\n";
            }
            btn_sendfile.Enabled = true;
        }
    }
}
