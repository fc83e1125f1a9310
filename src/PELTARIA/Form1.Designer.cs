using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using Globals;

namespace PELTARIA
{
    partial class Form1
    {
        #region Windows Forms

        private Label StateLabel;
        private Timer timer1;
        private Button button1;
        private Button button2;
        private GroupBox groupBox1;
        private RadioButton radioButtonROCOF;
        private RadioButton radioButton230V;
        private RadioButton radioButton110V;
        private RadioButton radioButtonNone;
        private Panel panel1;
        private Button Connect_btn;
        private Button Read_Device_btn;
        private Button Load_Firmware_btn;
        private ProgressBar progressBar1;
        private TextBox textBox1;
        private OpenFileDialog openFileDialog1;
        private SaveFileDialog saveFileDialog1;
        private PictureBox IxrifenLogo;
        private IContainer components;

        #endregion

        public Form1()
        {
            try
            {
                InitializeComponent();
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        private void DisposeComponents()
        {
            if (components != null)
            {
                components.Dispose();
            }
        }

        #region INIT FORM

        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof (Form1));
            Connect_btn = new Button();
            Read_Device_btn = new Button();
            Load_Firmware_btn = new Button();
            StateLabel = new Label();
            button1 = new Button();
            openFileDialog1 = new OpenFileDialog();
            saveFileDialog1 = new SaveFileDialog();
            textBox1 = new TextBox();
            progressBar1 = new ProgressBar();
            IxrifenLogo = new PictureBox();
            timer1 = new Timer(components);
            button2 = new Button();
            groupBox1 = new GroupBox();
            radioButtonNone = new RadioButton();
            radioButton110V = new RadioButton();
            radioButton230V = new RadioButton();
            radioButtonROCOF = new RadioButton();
            panel1 = new Panel();
            ((ISupportInitialize) (IxrifenLogo)).BeginInit();
            groupBox1.SuspendLayout();
            panel1.SuspendLayout();
            SuspendLayout();
            // 
            // Connect_btn
            // 
            Connect_btn.FlatStyle = FlatStyle.Popup;
            Connect_btn.ForeColor = Color.FromArgb(28, 99, 207);
            Connect_btn.Image = ((Image) (resources.GetObject("Connect_btn.Image")));
            Connect_btn.Location = new Point(54, 46);
            Connect_btn.Name = "Connect_btn";
            Connect_btn.Size = new Size(75, 51);
            Connect_btn.TabIndex = 0;
            Connect_btn.TextAlign = ContentAlignment.BottomCenter;
            Connect_btn.UseVisualStyleBackColor = true;
            Connect_btn.Click += new EventHandler(Connect_btn_Click);
            // 
            // Read_Device_btn
            // 
            Read_Device_btn.BackColor = Color.FromArgb(28, 99, 207);
            Read_Device_btn.BackgroundImage = ((Image) (resources.GetObject("Read_Device_btn.BackgroundImage")));
            Read_Device_btn.FlatStyle = FlatStyle.Popup;
            Read_Device_btn.ForeColor = Color.White;
            Read_Device_btn.Location = new Point(288, 213);
            Read_Device_btn.Name = "Read_Device_btn";
            Read_Device_btn.Size = new Size(72, 52);
            Read_Device_btn.TabIndex = 1;
            Read_Device_btn.Text = @"Read from Device";
            Read_Device_btn.UseVisualStyleBackColor = false;
            Read_Device_btn.Click += new EventHandler(Read_Device_btn_Click);
            // 
            // Load_Firmware_btn
            // 
            Load_Firmware_btn.BackColor = Color.FromArgb(28, 99, 207);
            Load_Firmware_btn.BackgroundImage = ((Image) (resources.GetObject("Load_Firmware_btn.BackgroundImage")));
            Load_Firmware_btn.FlatStyle = FlatStyle.Popup;
            Load_Firmware_btn.ForeColor = Color.White;
            Load_Firmware_btn.Location = new Point(384, 213);
            Load_Firmware_btn.Name = "Load_Firmware_btn";
            Load_Firmware_btn.Size = new Size(72, 52);
            Load_Firmware_btn.TabIndex = 2;
            Load_Firmware_btn.Text = @"Select Firmware File";
            Load_Firmware_btn.UseVisualStyleBackColor = false;
            Load_Firmware_btn.Click += new EventHandler(Load_Firmware_btn_Click);
            // 
            // StateLabel
            // 
            StateLabel.AutoSize = true;
            StateLabel.BackColor = Color.Transparent;
            StateLabel.FlatStyle = FlatStyle.Popup;
            StateLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            StateLabel.ForeColor = Color.Red;
            StateLabel.ImageAlign = ContentAlignment.TopLeft;
            StateLabel.Location = new Point(51, 100);
            StateLabel.Name = "StateLabel";
            StateLabel.Size = new Size(78, 13);
            StateLabel.TabIndex = 3;
            StateLabel.Text = @"Not connected";
            StateLabel.Click += new EventHandler(StateLabel_Click);
            // 
            // button1
            // 
            button1.BackgroundImage = ((Image) (resources.GetObject("button1.BackgroundImage")));
            button1.FlatStyle = FlatStyle.Popup;
            button1.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            button1.ForeColor = Color.White;
            button1.Location = new Point(288, 283);
            button1.Name = "button1";
            button1.Size = new Size(261, 34);
            button1.TabIndex = 4;
            button1.Text = @"Upload to Programmer";
            button1.UseVisualStyleBackColor = true;
            button1.Click += new EventHandler(button1_Click);
            // 
            // openFileDialog1
            // 
            openFileDialog1.FileName = @"openFileDialog1";
            openFileDialog1.FileOk += new CancelEventHandler(openFileDialog1_FileOk);
            // 
            // textBox1
            // 
            textBox1.AcceptsReturn = true;
            textBox1.BackColor = Color.FromArgb(205, 221, 245);
            textBox1.BorderStyle = BorderStyle.None;
            textBox1.Cursor = Cursors.Arrow;
            textBox1.ForeColor = Color.Black;
            textBox1.Location = new Point(14, 13);
            textBox1.Multiline = true;
            textBox1.Name = "textBox1";
            textBox1.ReadOnly = true;
            textBox1.Size = new Size(233, 154);
            textBox1.TabIndex = 5;
            // 
            // progressBar1
            // 
            progressBar1.Location = new Point(288, 323);
            progressBar1.Name = "progressBar1";
            progressBar1.Size = new Size(261, 18);
            progressBar1.Step = 1;
            progressBar1.TabIndex = 7;
            progressBar1.Visible = false;
            // 
            // IxrifenLogo
            // 
            IxrifenLogo.BackColor = Color.FromArgb(205, 221, 245);
            IxrifenLogo.Image = ((Image) (resources.GetObject("IxrifenLogo.Image")));
            IxrifenLogo.Location = new Point(42, 68);
            IxrifenLogo.Name = "IxrifenLogo";
            IxrifenLogo.Size = new Size(177, 37);
            IxrifenLogo.TabIndex = 8;
            IxrifenLogo.TabStop = false;
            // 
            // timer1
            // 
            timer1.Interval = 300;
            timer1.Tick += new EventHandler(timer1_Tick);
            // 
            // button2
            // 
            button2.BackgroundImage = ((Image) (resources.GetObject("button2.BackgroundImage")));
            button2.FlatStyle = FlatStyle.Popup;
            button2.Location = new Point(477, 213);
            button2.Name = "button2";
            button2.Size = new Size(72, 52);
            button2.TabIndex = 9;
            button2.Text = @"Exit";
            button2.UseVisualStyleBackColor = true;
            button2.Click += new EventHandler(button2_Click);
            // 
            // groupBox1
            // 
            groupBox1.BackColor = Color.Transparent;
            groupBox1.Controls.Add(radioButtonNone);
            groupBox1.Controls.Add(radioButton110V);
            groupBox1.Controls.Add(radioButton230V);
            groupBox1.Controls.Add(radioButtonROCOF);
            groupBox1.FlatStyle = FlatStyle.Flat;
            groupBox1.Font = new Font("Arial", 9.75F, FontStyle.Bold, GraphicsUnit.Point, 0);
            groupBox1.ForeColor = Color.Maroon;
            groupBox1.Location = new Point(12, 223);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new Size(163, 118);
            groupBox1.TabIndex = 10;
            groupBox1.TabStop = false;
            groupBox1.Text = @" PARAMETER SETUP";
            // 
            // radioButtonNone
            // 
            radioButtonNone.AutoSize = true;
            radioButtonNone.Checked = true;
            radioButtonNone.ForeColor = Color.White;
            radioButtonNone.Location = new Point(6, 91);
            radioButtonNone.Name = "radioButtonNone";
            radioButtonNone.Size = new Size(135, 20);
            radioButtonNone.TabIndex = 3;
            radioButtonNone.TabStop = true;
            radioButtonNone.Text = @"Maintain existing";
            radioButtonNone.UseVisualStyleBackColor = true;
            radioButtonNone.CheckedChanged += new EventHandler(radioButtonNone_CheckedChanged_1);
            // 
            // radioButton110V
            // 
            radioButton110V.AutoSize = true;
            radioButton110V.ForeColor = Color.White;
            radioButton110V.Location = new Point(6, 67);
            radioButton110V.Name = "radioButton110V";
            radioButton110V.Size = new Size(113, 20);
            radioButton110V.TabIndex = 2;
            radioButton110V.TabStop = true;
            radioButton110V.Text = @"G99 HV (110V)";
            radioButton110V.UseVisualStyleBackColor = true;
            radioButton110V.CheckedChanged += new EventHandler(radioButton110V_CheckedChanged);
            // 
            // radioButton230V
            // 
            radioButton230V.AutoSize = true;
            radioButton230V.ForeColor = Color.White;
            radioButton230V.Location = new Point(6, 44);
            radioButton230V.Name = "radioButton230V";
            radioButton230V.Size = new Size(112, 20);
            radioButton230V.TabIndex = 1;
            radioButton230V.TabStop = true;
            radioButton230V.Text = @"G99 LV (230V)";
            radioButton230V.UseVisualStyleBackColor = true;
            radioButton230V.CheckedChanged += new EventHandler(radioButton230V_CheckedChanged);
            // 
            // radioButtonROCOF
            // 
            radioButtonROCOF.AutoSize = true;
            radioButtonROCOF.ForeColor = Color.White;
            radioButtonROCOF.Location = new Point(6, 21);
            radioButtonROCOF.Name = "radioButtonROCOF";
            radioButtonROCOF.Size = new Size(141, 20);
            radioButtonROCOF.TabIndex = 0;
            radioButtonROCOF.TabStop = true;
            radioButtonROCOF.Text = @"ROCOF 1Hz/s, 0.5s";
            radioButtonROCOF.UseVisualStyleBackColor = true;
            radioButtonROCOF.CheckedChanged += new EventHandler(radioButtonROCOF_CheckedChanged);
            // 
            // panel1
            // 
            panel1.BackColor = Color.FromArgb(205, 221, 245);
            panel1.Controls.Add(IxrifenLogo);
            panel1.Controls.Add(textBox1);
            panel1.Location = new Point(288, 23);
            panel1.Name = "panel1";
            panel1.Size = new Size(261, 170);
            panel1.TabIndex = 11;
            // 
            // Form1
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.FromArgb(28, 99, 207);
            BackgroundImage = ((Image) (resources.GetObject("$this.BackgroundImage")));
            ClientSize = new Size(577, 372);
            Controls.Add(panel1);
            Controls.Add(groupBox1);
            Controls.Add(button2);
            Controls.Add(progressBar1);
            Controls.Add(button1);
            Controls.Add(StateLabel);
            Controls.Add(Load_Firmware_btn);
            Controls.Add(Read_Device_btn);
            Controls.Add(Connect_btn);
            ForeColor = Color.Transparent;
            FormBorderStyle = FormBorderStyle.FixedSingle;
            Icon = ((Icon) (resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "Form1";
            Text = @" Ixrifen KCG59x Update Manager";
            Load += new EventHandler(Form1_Load);
            ((ISupportInitialize) (IxrifenLogo)).EndInit();
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            panel1.ResumeLayout(false);
            panel1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

        #region Event handler methods

        private void Read_Device_btn_Click(object sender, EventArgs e)
        {
            USB_readDevice();
        }

        private void Load_Firmware_btn_Click(object sender, EventArgs e)
        {
            PC_loadFirmware();
        }

        private void openFileDialog1_FileOk(object sender, CancelEventArgs e)
        {
            
        }

        private void menuStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            USB_uploadFirmware();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            GlobalClass.memoryData = new byte[] { 86, 79, 73, 68, 0 };
            GlobalClass.Connected = false;
            GlobalClass.haveLoadedFirmware = false;
        }

        private void showProgressBar()
        {
            progressBar1.Visible = true;
            progressBar1.Value = 0;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            StateLabel.Font = new Font(StateLabel.Font, FontStyle.Regular);
            timer1.Enabled = false;
        }

        private void StateLabel_Click(object sender, EventArgs e)
        {
        }

        private void radioButtonROCOF_CheckedChanged(object sender, EventArgs e)
        {
            GlobalClass.memoryData[4] = 3;
        }

        private void radioButton230V_CheckedChanged(object sender, EventArgs e)
        {
            GlobalClass.memoryData[4] = 1;
        }

        private void radioButton110V_CheckedChanged(object sender, EventArgs e)
        {
            GlobalClass.memoryData[4] = 2;
        }

        private void radioButtonNone_CheckedChanged_1(object sender, EventArgs e)
        {
            GlobalClass.memoryData[4] = 0;
        }

        private void radioButtonNone_CheckedChanged(object sender, EventArgs e)
        {
        }

        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    DisposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
                base.Dispose(false);
        }
    }
}
