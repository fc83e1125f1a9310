using System;
using System.Windows.Forms;
using Globals;
using String = System.String;

namespace PELTARIA
{
    public partial class Form1 : Form
    {
        #region Error handling and Application exit

        /// <summary>
        /// Exit button handler; closes this form.
        /// </summary>
        private void button2_Click(object sender, EventArgs e)
        {
            Close();
        }

        #endregion
    }
}
