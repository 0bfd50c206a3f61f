/*
 * Shows a small, centered message box: the caller sets TipText before showing it, the Load handler
 * copies it into the label, and the close button closes the form.
 */
using System;
using System.Windows.Forms;
using EvvoZa.Com.Evsavo.Controls;

namespace EvvoZa.Com.Evsavo.Forms.Alert
{
    public partial class MessageForm : FENRALIOForm
    {
        private string tipText = "";
        public string TipText
        {
            get { return tipText; }
            set { tipText = value; }
        }

        public MessageForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// TipText is read only here, once, so a value set after the form has loaded never reaches
        /// the label.
        /// </summary>
        private void MessageForm_Load(object sender, EventArgs e)
        {
            lblContent.Text = this.tipText;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
