/*
 * Drives a USB programmer from the form: connect to it, read its contents, load a firmware file
 * and upload that file in blocks. The handlers share the static programmer and GlobalClass state.
 * Byte 4 of GlobalClass.memoryData holds the preset code chosen by the radio buttons, both before
 * and after a file is loaded. Reading and uploading need Connect first, and uploading also needs a
 * loaded file.
 */
using System;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Globals;
using PELTARIA.Update_Manager;
using UsbProgrammer;

namespace PELTARIA
{
    public partial class Form1 : Form
    {
        #region USB programmer

        /// <summary>
        /// Bytes per Write call; a 130-byte image goes out as blocks of 64, 64 and 2.
        /// </summary>
        private const int BlockSize = 64;

        /// <summary>
        /// The one open programmer of this process; closed at process exit.
        /// </summary>
        private static Programmer programmer;

        private void Connect_btn_Click(object sender, EventArgs e)
        {
            // Opens only once; later clicks just refresh the label from the existing programmer.
            if (programmer == null)
            {
                programmer = Programmer.Open();
                if (programmer != null)
                {
                    // Registered only after a successful open, so USB_close has a programmer to
                    // close when it runs at domain unload or process exit.
                    ModuleUninitializer._ModuleUninitializer.AddHandler(new EventHandler(USB_close));
                }
            }
            GlobalClass.Connected = programmer != null;
            flashState(GlobalClass.Connected ? @"Connected" : @"Not connected");
        }

        private static void USB_close(object sender, EventArgs e)
        {
            programmer.Close();
        }

        private void USB_readDevice()
        {
            if (!GlobalClass.Connected)
            {
                askToConnect();
                return;
            }
            byte[] data = programmer.Read();
            if (data.Length == 0)
            {
                textBox1.Text = @"The programmer is empty.";
                return;
            }
            // Array order matches the preset codes written to byte 4: 0 none, 1 230V, 2 110V, 3
            // ROCOF.
            RadioButton[] presets = { radioButtonNone, radioButton230V, radioButton110V, radioButtonROCOF };
            // Shows the first four bytes as an ASCII tag and byte 4 as the preset name.
            textBox1.Text = String.Format(
                "The programmer holds {0} bytes.\r\nTag: {1}\r\nPreset: {2}",
                data.Length,
                Encoding.ASCII.GetString(data, 0, 4),
                presets[data[4]].Text);
        }

        private void PC_loadFirmware()
        {
            if (openFileDialog1.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            byte[] firmware = File.ReadAllBytes(openFileDialog1.FileName);
            String name = Path.GetFileName(openFileDialog1.FileName);
            // At least five bytes are needed because byte 4 is overwritten with the preset.
            if (firmware.Length < 5)
            {
                textBox1.Text = String.Format("{0} is too short to be a firmware file.", name);
                return;
            }
            // Carries the selected preset into the file image; later radio changes edit this
            // loaded image directly.
            firmware[4] = GlobalClass.memoryData[4];
            GlobalClass.memoryData = firmware;
            GlobalClass.haveLoadedFirmware = true;
            textBox1.Text = String.Format("Loaded {0} ({1} bytes).", name, firmware.Length);
        }

        private void USB_uploadFirmware()
        {
            if (!GlobalClass.Connected)
            {
                askToConnect();
                return;
            }
            if (!GlobalClass.haveLoadedFirmware)
            {
                textBox1.Text = @"Please select a firmware file first.";
                return;
            }
            byte[] image = GlobalClass.memoryData;
            showProgressBar();
            // Ceiling division gives one progress step per block, e.g. 130 bytes give (130+63)/64
            // = 3.
            progressBar1.Maximum = (image.Length + BlockSize - 1) / BlockSize;
            // Erase runs once, before any block is written.
            programmer.Erase();
            for (int address = 0; address < image.Length; address += BlockSize)
            {
                // The device address equals the offset in the image; the last block is shortened
                // to the bytes that remain.
                programmer.Write(address, image, address, Math.Min(BlockSize, image.Length - address));
                progressBar1.PerformStep();
            }
            textBox1.Text = String.Format("Upload complete: {0} bytes written to the programmer.", image.Length);
        }

        private void askToConnect()
        {
            flashState(@"Not connected");
            textBox1.Text = @"Please connect to the programmer first.";
        }

        /// <summary>
        /// Shows the state in bold; timer1_Tick sets it back to regular.
        /// </summary>
        private void flashState(String state)
        {
            StateLabel.Text = state;
            StateLabel.Font = new Font(StateLabel.Font, FontStyle.Bold);
            // timer1 fires after 300 ms and restores the regular font.
            timer1.Enabled = true;
        }

        #endregion

        #region Error handling and Application exit

        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
