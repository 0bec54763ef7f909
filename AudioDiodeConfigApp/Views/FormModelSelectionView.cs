using System.Windows.Forms;

namespace AudioDiodeConfigApp.Views
{
    /// <summary>
    /// Lets the user pick a hardware variant; ResConfig is the variant code, the list index.
    /// </summary>
    public partial class FormModelSelectionView : Form
    {
        public FormModelSelectionView()
        {
            InitializeComponent();
        }

        public byte ResConfig
        {
            get { return (byte)comboBoxModel.SelectedIndex; }
        }
    }
}
