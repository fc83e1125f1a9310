/*
 * Tests Form1 by finding its controls by name through the control tree, clicking them, and then
 * checking control text, the progress bar and static fields of GlobalClass. A static constructor
 * erases the programmer once, before any test, so the first read finds it empty. The open-file
 * dialog is modal, so SelectFirmware answers it from a timer that fires while the click is still
 * waiting. Firmware writes temporary files whose bytes repeat A to Z, which gives uploaded images
 * a known tag.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Globals;
using UsbProgrammer;
using Xunit;

namespace PELTARIA.Tests
{
    /// <summary>
    /// Drives a shown Form1 as a user does: by clicking its controls.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        /// <summary>
        /// xUnit makes a new instance for each test, so each test gets a fresh form.
        /// </summary>
        private readonly Form1 form = new Form1();

        /// <summary>
        /// Close releases the handle that Open took with FileShare.None, so a later Open can get
        /// the memory again.
        /// </summary>
        static Form1Tests()
        {
            // Each run starts from an empty programmer.
            Programmer programmer = Programmer.Open();
            programmer.Erase();
            programmer.Close();
        }

        public Form1Tests()
        {
            // Button.PerformClick does nothing unless the button can be selected, and that
            // requires a visible form.
            form.Show();
        }

        public void Dispose()
        {
            form.Dispose();
        }

        private T Find<T>(string name) where T : Control
        {
            // Searches nested containers too, and Single throws on zero or duplicate matches, so a
            // renamed control fails loudly.
            return (T)form.Controls.Find(name, true).Single();
        }

        private string Text(string name)
        {
            return Find<Control>(name).Text;
        }

        private void Click(string name)
        {
            Find<Button>(name).PerformClick();
        }

        private static IEnumerable<Control> AllControls(Control parent)
        {
            // Lists each control followed by all of its descendants, because the dialog's buttons
            // sit inside containers.
            return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(AllControls(c)));
        }

        /// <summary>
        /// Clicks "Select Firmware File" and answers the open-file dialog with the file, or
        /// cancels it when file is null.
        /// </summary>
        private void SelectFirmware(string file)
        {
            // A Windows Forms timer ticks on the UI thread, so it keeps firing inside the modal
            // loop that the click below enters.
            Timer answer = new Timer { Interval = 200 };
            answer.Tick += delegate
            {
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != form);
                if (dialog == null)
                {
                    // No dialog yet, so the timer keeps polling every 200 ms.
                    return;
                }
                // Stopped before answering, so a later tick can't act on the same dialog again.
                answer.Stop();
                List<Control> controls = AllControls(dialog).ToList();
                if (file != null)
                {
                    controls.OfType<ComboBox>().First(c => c.Text == "openFileDialog1").Text = file;
                }
                controls.OfType<Button>().First(b => b.Text == (file != null ? "Open" : "Cancel")).PerformClick();
            };
            answer.Start();
            // Returns only after the dialog has closed, so the timer is disposed once it has done
            // its work.
            Click("Load_Firmware_btn");
            answer.Dispose();
        }

        private static string Firmware(int length)
        {
            string file = Path.GetTempFileName();
            // Byte i is 'A' + i % 26, so a 30-byte file reads A to Z and then ABCD.
            File.WriteAllBytes(file, Enumerable.Range(0, length).Select(i => (byte)('A' + i % 26)).ToArray());
            return file;
        }

        [Fact]
        public void Start_OpensTheWindowNotConnected()
        {
            Assert.Equal(" Ixrifen KCG59x Update Manager", form.Text);
            Assert.Equal("Not connected", Text("StateLabel"));
            foreach (string name in new[] { "Connect_btn", "Read_Device_btn", "Load_Firmware_btn", "button1", "button2",
                "radioButtonNone", "radioButton230V", "radioButton110V", "radioButtonROCOF", "textBox1", "IxrifenLogo" })
            {
                Assert.True(Find<Control>(name).Visible, name);
            }
        }

        [Fact]
        public void Connect_ConnectsToTheProgrammerAndFlashesTheState()
        {
            Click("Connect_btn");
            Click("Connect_btn");

            Assert.True(GlobalClass.Connected);
            Assert.Equal("Connected", Text("StateLabel"));
            Assert.True(Find<Label>("StateLabel").Font.Bold);
        }

        [Fact]
        public void ParameterSetup_EachRadioButtonWritesItsPresetCode()
        {
            string[] presets = { "radioButtonNone", "radioButton230V", "radioButton110V", "radioButtonROCOF" };
            // Each button writes its index in presets to byte 4, so radioButtonNone writes 0 and
            // radioButtonROCOF writes 3.
            foreach (int code in new[] { 3, 1, 2, 0 })
            {
                Find<RadioButton>(presets[code]).PerformClick();
                Assert.Equal(code, GlobalClass.memoryData[4]);
            }
        }

        [Fact]
        public void SelectFirmwareFile_TheFileBecomesTheImageWithThePreset()
        {
            string file = Firmware(100);
            Find<RadioButton>("radioButtonROCOF").PerformClick();

            SelectFirmware(file);

            byte[] expected = File.ReadAllBytes(file);
            // Byte 4 of the file is 'E', and the ROCOF preset overwrites it with 3.
            expected[4] = 3;
            Assert.Equal(expected, GlobalClass.memoryData);
            Assert.True(GlobalClass.haveLoadedFirmware);
            Assert.Contains(Path.GetFileName(file), Text("textBox1"));
        }

        [Fact]
        public void SelectFirmwareFile_CancelOrATooShortFileLeavesTheImage()
        {
            SelectFirmware(null);
            SelectFirmware(Firmware(4));

            Assert.Contains("too short", Text("textBox1"));
            // Neither the cancel nor the 4-byte file may replace the image or set
            // haveLoadedFirmware.
            Assert.Equal(new byte[] { 86, 79, 73, 68, 0 }, GlobalClass.memoryData);
            Assert.False(GlobalClass.haveLoadedFirmware);
        }

        [Fact]
        public void UploadThenRead_TheProgrammerHoldsTheImageWithItsPreset()
        {
            Click("Connect_btn");
            // The read finds "empty" because the static constructor erased the programmer.
            Click("Read_Device_btn");
            Assert.Contains("empty", Text("textBox1"));

            Find<RadioButton>("radioButton110V").PerformClick();
            SelectFirmware(Firmware(130));
            Click("button1");

            ProgressBar progress = Find<ProgressBar>("progressBar1");
            Assert.True(progress.Visible);
            // For a 130-byte image the bar ends full at 3 of 3.
            Assert.Equal(3, progress.Maximum);
            Assert.Equal(3, progress.Value);
            Assert.Contains("complete", Text("textBox1"));

            Click("Read_Device_btn");
            // Bytes 0 to 3 of the generated file are ABCD, and the 110V preset code 2 is read back
            // as G99 HV.
            Assert.Contains("130 bytes", Text("textBox1"));
            Assert.Contains("Tag: ABCD", Text("textBox1"));
            Assert.Contains("Preset: G99 HV (110V)", Text("textBox1"));
        }

        [Fact]
        public void ReadAndUpload_AreRefusedBeforeConnecting()
        {
            SelectFirmware(Firmware(10));
            foreach (string button in new[] { "Read_Device_btn", "button1" })
            {
                // The box is cleared so that the "connect" message can only come from this click.
                Find<TextBox>("textBox1").Text = "";
                Click(button);
                Assert.Equal("Not connected", Text("StateLabel"));
                Assert.Contains("connect", Text("textBox1"));
            }
        }

        [Fact]
        public void Upload_IsRefusedWithNoFirmware()
        {
            Click("Connect_btn");
            Click("button1");

            Assert.Contains("select a firmware file first", Text("textBox1"));
            // A refused upload never shows the progress bar.
            Assert.False(Find<ProgressBar>("progressBar1").Visible);
        }

        [Fact]
        public void Exit_ClosesTheWindow()
        {
            Click("button2");

            Assert.True(form.IsDisposed);
        }
    }
}
