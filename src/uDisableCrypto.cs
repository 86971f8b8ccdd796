using System;
using System.Windows.Forms;

namespace BrandingTool
{
    /// <summary>
    /// The DISABLECRYPTO editor: a combo and a text box, the text box usable only while "Manual"
    /// is chosen. Value is the combo's text or, for Manual, the text box's; a change of either
    /// raises Changed(Value, Id).
    /// </summary>
    public class uDisableCrypto : UserControl
    {
        public ComboBox MasterComboBox;
        public TextBox SlaveTextBox;

        public event DisableCryptoChanged Changed;

        public string Id;

        public uDisableCrypto()
        {
            MasterComboBox = new ComboBox();
            MasterComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            MasterComboBox.Location = new System.Drawing.Point(3, 3);
            MasterComboBox.Width = 230;
            MasterComboBox.SelectedIndexChanged += new EventHandler(Value_Changed);
            SlaveTextBox = new TextBox();
            SlaveTextBox.Location = new System.Drawing.Point(3, 30);
            SlaveTextBox.Width = 230;
            SlaveTextBox.Enabled = false;
            SlaveTextBox.TextChanged += new EventHandler(Value_Changed);
            Controls.Add(MasterComboBox);
            Controls.Add(SlaveTextBox);
            AutoSize = true;
        }

        public string Value
        {
            get { return MasterComboBox.Text == "Manual" ? SlaveTextBox.Text : MasterComboBox.Text; }
            set
            {
                if (MasterComboBox.Text != "Manual")
                    MasterComboBox.Text = value;
                else
                    SlaveTextBox.Text = value;
            }
        }

        private void Value_Changed(object sender, EventArgs e)
        {
            SlaveTextBox.Enabled = MasterComboBox.Text == "Manual";
            if (Changed != null)
                Changed(Value, Id);
        }
    }
}
