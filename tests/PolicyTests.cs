/*
 * Drives the policy page of the main window. Tests select tree nodes by their text, find the
 * editor control the page puts in its settings panel, set that editor, and read the DEFAULT column
 * of the matching PART row. That column is read from both the template dataset and the project
 * dataset. Editor makes the page visible, selects the node and then searches the panel
 * recursively, in that order. Further tests cover the tree built from the template, policies with
 * several parts, and that a collected page leaves the host's dataset intact.
 */
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace BrandingTool.Tests
{
    public class PolicyTests
    {
        /// <summary>
        /// Depth-first search in tree order: it returns the first node whose text matches, or null
        /// when none does, so an unknown policy name leaves the selection null.
        /// </summary>
        static TreeNode Find(TreeNodeCollection nodes, string text)
        {
            foreach (TreeNode node in nodes)
            {
                TreeNode found = node.Text == text ? node : Find(node.Nodes, text);
                if (found != null)
                    return found;
            }
            return null;
        }

        static T Editor<T>(ADMSettings page, string policy) where T : Control
        {
            TreeView tree = Harness.Get<TreeView>(page, "treeView1");
            page.Visible = true;
            tree.SelectedNode = Find(tree.Nodes, policy);
            // First throws InvalidOperationException when, after the selection, the panel holds no
            // control of type T.
            return All(Harness.Get<Panel>(page, "PnlSettings")).OfType<T>().First();
        }

        /// <summary>
        /// Yields each control before its children, recursively, so editors nested inside user
        /// controls are found too.
        /// </summary>
        static System.Collections.Generic.IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control child in All(c))
                    yield return child;
            }
        }

        static string[] Default(ADMSettings page, string display)
        {
            // Returns the dsAdm value first and the dsProject value second; First throws if either
            // PART table has no row with that DISPLAY text.
            return new[] { page.dsAdm, page.dsProject }.Select(ds =>
                ds.Tables["PART"].Rows.Cast<DataRow>().First(r => (string)r["DISPLAY"] == display)["DEFAULT"].ToString()).ToArray();
        }

        static void Click(Control control)
        {
            // Calls the control's protected OnClick; for a check box this toggles its state, which
            // the following assertion reads.
            Harness.Call(control, "OnClick", System.EventArgs.Empty);
        }

        [Fact]
        public void TreeIsBuiltFromTheTemplate()
        {
            Form1 form = Harness.NewForm();
            TreeNode root = Harness.Get<TreeView>(form.admSettings, "treeView1").Nodes[0];
            Assert.Equal(new[] { "General Settings", "Initialization Settings", "Security Settings" },
                root.Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal(new[] { "Token-Domain Password Settings", "Start the client on logon", "Logon timeout in minutes" },
                root.Nodes[0].Nodes.Cast<TreeNode>().Select(n => n.Text));
            Assert.Equal("Single logon", root.Nodes[0].Nodes[0].Nodes[0].Text);
            form.Dispose();
        }

        [Fact]
        public void EachEditorWritesBothDatasets()
        {
            Form1 form = Harness.NewForm();
            form.Show();
            ADMSettings page = form.admSettings;

            Click(Editor<CheckBox>(page, "Start the client on logon"));
            Assert.Equal(new[] { "0", "0" }, Default(page, "Start the client on logon"));

            Editor<NumericUpDown>(page, "Logon timeout in minutes").Value = 30;
            Assert.Equal(new[] { "30", "30" }, Default(page, "Logon timeout in minutes"));

            Editor<ComboBox>(page, "RSA key size").SelectedIndex = 2;
            // DEFAULT stores the shown item text "4096 bits", while REGCURRENTVALUE of the KeySize
            // row holds only the number 4096.
            Assert.Equal(new[] { "4096 bits", "4096 bits" }, Default(page, "RSA key size"));
            Assert.Equal("4096", page.dsAdm.Tables["PART"].Select("Name = 'KeySize'")[0]["REGCURRENTVALUE"]);

            uSingleLogon singleLogon = Editor<uSingleLogon>(page, "Single logon");
            // The slave box stays disabled until the master box is clicked. Master alone stores 1,
            // and master plus slave stores 2.
            Assert.False(singleLogon.SlaveCheckBox.Enabled);
            Click(singleLogon.MasterCheckBox);
            Assert.Equal(new[] { "1", "1" }, Default(page, "Single logon"));
            Click(singleLogon.SlaveCheckBox);
            Assert.Equal(new[] { "2", "2" }, Default(page, "Single logon"));

            uDisableCrypto disableCrypto = Editor<uDisableCrypto>(page, "Disabled algorithms");
            // Choosing Manual enables the text box, and its text then becomes the stored value in
            // both datasets.
            disableCrypto.MasterComboBox.SelectedItem = "Manual";
            Assert.True(disableCrypto.SlaveTextBox.Enabled);
            disableCrypto.SlaveTextBox.Text = "RC4";
            Assert.Equal(new[] { "RC4", "RC4" }, Default(page, "Disabled algorithms"));

            Editor<TextBox>(page, "Default token label").Text = "Corp Token";
            Assert.Equal(new[] { "Corp Token", "Corp Token" }, Default(page, "Default token label"));
            form.Dispose();
        }

        static void AddPart(DataSet ds, string display, string control, string range, string value, int policy)
        {
            DataRow part = ds.Tables["PART"].NewRow();
            part["DISPLAY"] = display;
            part["CONTROL"] = control;
            part["REGTYPE"] = "REG_SZ";
            part["RANGE"] = range;
            part["DEFAULT"] = value;
            part["Name"] = display;
            part["policy_Id"] = policy;
            ds.Tables["PART"].Rows.Add(part);
        }

        [Fact]
        public void PolicyWithSeveralPartsBuildsEveryEditorAndSavesTheEditedValue()
        {
            Form1 form = Harness.NewForm();
            form.Show();
            ADMSettings page = form.admSettings;
            // Rows with policy_Id 1 and 6 give those policies an extra part each, so their panels
            // must build more than one editor.
            AddPart(page.dsAdm, "Second timeout", "NUMERIC", "0..480", "5", 1);
            AddPart(page.dsAdm, "Algorithm note", "EDITTEXT", "", "", 6);
            Panel panel = Harness.Get<Panel>(page, "PnlSettings");

            Editor<NumericUpDown>(page, "Logon timeout in minutes");
            // Two NumericUpDown editors now share the panel: the original Logon timeout part
            // starts at 15 and the added part at 5.
            NumericUpDown first = panel.Controls.OfType<NumericUpDown>().Single(n => n.Value == 15);
            // Maximum is raised first so that 40000 can be set; the result shows the edited
            // editor's value reaches both datasets.
            first.Maximum = 100000;
            first.Value = 40000;
            Assert.Equal(new[] { "40000", "40000" }, Default(page, "Logon timeout in minutes"));

            Editor<uDisableCrypto>(page, "Disabled algorithms");
            // With the extra EDITTEXT part added, the Disabled algorithms panel still holds
            // exactly one TextBox.
            Assert.Single(panel.Controls.OfType<TextBox>());
            form.Dispose();
        }

        [Fact]
        public void CollectedPageLeavesTheHostsDatasets()
        {
            DataSet project = new DataSet();
            project.Tables.Add("PART").Rows.Add();
            Abandon(project);
            System.GC.Collect();
            // Waiting for finalizers lets any finalizer of the abandoned page run before the row
            // count is checked.
            System.GC.WaitForPendingFinalizers();
            Assert.Single(project.Tables["PART"].Rows);
        }

        /// <summary>
        /// NoInlining keeps the ADMSettings instance inside Abandon's frame, so it is unreachable
        /// when GC.Collect runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        static void Abandon(DataSet project)
        {
            new ADMSettings().dsProject = project;
        }
    }
}
