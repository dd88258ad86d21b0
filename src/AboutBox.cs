/*
 * Shows the running assembly's name and version in a fixed dialog that the OK button closes.
 */
using System;
using System.Reflection;
using System.Windows.Forms;

namespace I_7565_HS2_Utility
{
    public partial class AboutBox : Form
    {
        public AboutBox()
        {
            InitializeComponent();
            // Name and version both come from the executing assembly's own metadata.
            AssemblyName name = Assembly.GetExecutingAssembly().GetName();
            lblProductName.Text = name.Name;
            lblVersion.Text = string.Format("Version {0}", name.Version);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
