/*
 * Combines two checkboxes into a three-level setting inside an auto-sized user control. Value
 * converts between the pair's states and 0, 1 or 2. Every click on either box first enforces the
 * master–slave rule and then reports the resulting Value with the caller-set Id.
 */
using System;
using System.Windows.Forms;

namespace BrandingTool
{
    /// <summary>
    /// The SINGLELOGON editor: a master and a slave checkbox, the slave usable only while the
    /// master is checked. Value is 0 (master clear), 1 (master only) or 2 (both); a click raises
    /// Changed(Value, Id).
    /// </summary>
    public class uSingleLogon : UserControl
    {
        public CheckBox MasterCheckBox;
        public CheckBox SlaveCheckBox;

        public event SingleLogonClicked Changed;

        public string Id;

        public uSingleLogon()
        {
            MasterCheckBox = new CheckBox();
            MasterCheckBox.AutoSize = true;
            MasterCheckBox.Location = new System.Drawing.Point(3, 3);
            MasterCheckBox.Click += new EventHandler(CheckBox_Click);
            SlaveCheckBox = new CheckBox();
            SlaveCheckBox.AutoSize = true;
            // The slave sits right of and below the master. It starts disabled, which matches the
            // initial Value of 0.
            SlaveCheckBox.Location = new System.Drawing.Point(21, 26);
            SlaveCheckBox.Enabled = false;
            SlaveCheckBox.Click += new EventHandler(CheckBox_Click);
            Controls.Add(MasterCheckBox);
            Controls.Add(SlaveCheckBox);
            AutoSize = true;
        }

        public int Value
        {
            get
            {
                if (!MasterCheckBox.Checked)
                    return 0;
                return SlaveCheckBox.Checked ? 2 : 1;
            }
            set
            {
                // The setter also decides enablement. For example, 1 leaves the master checked and
                // the slave clear but enabled, and 0 clears both and disables the slave. Any
                // number above 2 behaves like 2.
                MasterCheckBox.Checked = value > 0;
                SlaveCheckBox.Checked = value > 1;
                SlaveCheckBox.Enabled = value > 0;
            }
        }

        private void CheckBox_Click(object sender, EventArgs e)
        {
            // Clearing the master also clears the slave. A later tick on the master then yields 1
            // rather than returning to 2.
            if (!MasterCheckBox.Checked)
                SlaveCheckBox.Checked = false;
            SlaveCheckBox.Enabled = MasterCheckBox.Checked;
            if (Changed != null)
                Changed(Value, Id);
        }
    }
}
