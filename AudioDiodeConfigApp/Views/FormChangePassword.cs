using System;
using System.Windows.Forms;

namespace AudioDiodeConfigApp.Views
{
    public partial class FormChangePassword : Form
    {
        public FormChangePassword()
        {
            InitializeComponent();
        }

        public string CurrentPassword
        {
            get { return textBoxCurrentPassword.Text; }
        }

        public string NewPassword
        {
            get { return textBoxNewPassword.Text; }
        }

        /// <summary>
        /// The dialog is shown again for each change, so it never offers the last passwords.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            if (Visible)
            {
                textBoxCurrentPassword.Clear();
                textBoxNewPassword.Clear();
            }
            base.OnVisibleChanged(e);
        }
    }
}
