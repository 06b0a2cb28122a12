using System;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using Microsoft.Win32;
using Utility.ModifyRegistry;

namespace TelsaTor
{
    /// <summary>
    /// Licence key entry. It lists this machine's network adapter addresses, one of which the key
    /// must carry (as Form1.CheckSecurity compares them), and stores the key typed as the current
    /// user's SecurityKey, where CheckSecurity reads it. It does not judge the key: CheckSecurity does.
    /// </summary>
    public partial class RegistrationForm : Form
    {
        public RegistrationForm()
        {
            InitializeComponent();
            foreach (NetworkInterface nic in NetworkInterface.GetAllNetworkInterfaces())
            {
                string address = nic.GetPhysicalAddress().ToString();
                if (address != "" && !listBoxAddresses.Items.Contains(address))
                {
                    listBoxAddresses.Items.Add(address);
                }
            }
            ModifyRegistry kr = new ModifyRegistry();
            kr.BaseRegistryKey = Registry.CurrentUser;
            textBoxKey.Text = kr.Read("SecurityKey");
        }

        private void buttonSave_Click(object sender, EventArgs e)
        {
            ModifyRegistry kr = new ModifyRegistry();
            kr.BaseRegistryKey = Registry.CurrentUser;
            kr.Write("SecurityKey", textBoxKey.Text.Trim());
            this.DialogResult = DialogResult.OK;
            this.Close();
        }
    }
}
