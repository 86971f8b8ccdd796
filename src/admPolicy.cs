/*
 * Wraps one auto-sized checkbox in a user control. PAdmText and PAdmPolicyChecked read and write
 * the box directly, and a click forwards the box's state with the caller-set Id to whoever
 * subscribed.
 */
using System;
using System.Windows.Forms;

namespace BrandingTool
{
    /// <summary>
    /// The CHECKBOX editor of a policy: a click raises ChkBoxClickedExecuter with the new state
    /// and the Id.
    /// </summary>
    public class admPolicy : UserControl
    {
        private CheckBox chkPolicy;

        public event ChkBoxClicked ChkBoxClickedExecuter;

        /// <summary>
        /// Nothing here assigns Id; the creator sets it, and it is passed back unchanged in every
        /// event.
        /// </summary>
        public string Id;

        public admPolicy()
        {
            chkPolicy = new CheckBox();
            chkPolicy.AutoSize = true;
            chkPolicy.Location = new System.Drawing.Point(3, 3);
            chkPolicy.Click += new EventHandler(chkPolicy_Click);
            Controls.Add(chkPolicy);
            AutoSize = true;
        }

        public string PAdmText
        {
            get { return chkPolicy.Text; }
            set { chkPolicy.Text = value; }
        }

        public bool PAdmPolicyChecked
        {
            get { return chkPolicy.Checked; }
            set { chkPolicy.Checked = value; }
        }

        private void chkPolicy_Click(object sender, EventArgs e)
        {
            // A CheckBox toggles before its Click event runs, so the state sent is the new one.
            // With no subscriber, a click only changes the box.
            if (ChkBoxClickedExecuter != null)
                ChkBoxClickedExecuter(chkPolicy.Checked, Id);
        }
    }
}
