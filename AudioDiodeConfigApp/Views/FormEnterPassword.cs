using System;
using System.Windows.Forms;

namespace AudioDiodeConfigApp.Views
{
    public partial class FormEnterPassword : Form
    {
        public FormEnterPassword()
        {
            InitializeComponent();
        }

        public string Password
        {
            get { return textBoxPassword.Text; }
        }

        /// <summary>
        /// The dialog is shown again for each connect, so it never offers the last password.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
                textBoxPassword.Clear();
            base.OnVisibleChanged(e);
        }
    }
}
