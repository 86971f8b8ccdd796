/*
 * Builds a tree of policy categories and policies from the dsAdm DataSet, and when a policy node
 * is selected, creates one editor control for each of that policy's PART rows. Edits made in those
 * editors are written back to the DEFAULT column of PART rows in both dsAdm and dsProject. The
 * host must assign dsAdm before calling PopulateADMSettingsTree or selecting a node, and must
 * assign dsProject before any edit. Policy nodes carry their Policy_Id as the node Name, and the
 * selection and change handlers look up PART rows either by that id or by the DISPLAY text. The
 * editor fields hold only the most recently created editor of each kind, and some change handlers
 * read those fields directly instead of the event sender. The expand and collapse handlers switch
 * the folder and policy icons between image indices 0/1 and 2/3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace BrandingTool
{
    public partial class ADMSettings : UserControl
    {
        #region Local vairables
        /// <summary>
        /// ADM data with Category, Policy and PART tables: read to build the tree and the editors,
        /// and each edit writes its value into a PART row's DEFAULT column.
        /// </summary>
        public DataSet dsAdm;
        /// <summary>
        /// Second data set that receives the same DEFAULT writes as dsAdm; if no matching PART row
        /// is found here, the write throws and the handler's catch ends it after dsAdm has already
        /// been changed.
        /// </summary>
        public DataSet dsProject;

        //Handler of class Files of each UserControl
        CheckBox chkBox;
        /// <summary>
        /// The label created for the most recent editor; each new editor replaces it, and earlier
        /// labels stay in PnlSettings until the next selection disposes them.
        /// </summary>
        Label label;
        /// <summary>
        /// The DROPDOWNLIST editor; comboBox_SelectedIndexChanged reads this field instead of the
        /// event sender, so it always refers to the last combo box that was built.
        /// </summary>
        ComboBox comboBox;
        /// <summary>
        /// Composite editor for SINGLELOGON rows; its Changed event reports an int value together
        /// with the policy display text.
        /// </summary>
        uSingleLogon singleLogon;
        /// <summary>
        /// Editor for SMKEYS rows; its Changed event reports a string value together with the
        /// policy display text.
        /// </summary>
        uSMKeys SMKeys;
        /// <summary>
        /// Editor for DISABLECRYPTO rows, made of a master combo box and a slave text box.
        /// </summary>
        uDisableCrypto disableCrypto;
        /// <summary>
        /// The EDITTEXT editor; txtBox_TextChanged reads its Text through this field.
        /// </summary>
        TextBox txtBox;
        /// <summary>
        /// The NUMERIC editor most recently built; numeric_ValueChanged reads the sender, so
        /// earlier instances still write correctly.
        /// </summary>
        NumericUpDown numeric;
        /// <summary>
        /// Last admPolicy checkbox editor added to flPanel1; every CHECKBOX row creates a new one.
        /// </summary>
        admPolicy ad;

        #endregion

        #region Constructor
        /// <summary>
        /// The constuctor for adm Settings
        /// </summary>
        public ADMSettings()
        {
            // Creates the designer controls; until PopulateADMSettingsTree runs, the tree holds
            // only the root node.
            InitializeComponent();
            return;
        }
        #endregion

        #region
        /// <summary>
        /// Destructor
        /// </summary>
        ~ADMSettings()
        {
            // dsAdm and dsProject belong to the host, which may still use them.
            if (chkBox != null)
                chkBox.Dispose();
            if (label != null)
                label.Dispose();
            if (numeric != null)
                numeric.Dispose();
            if (comboBox != null)
                comboBox.Dispose();
            if (txtBox != null)
                txtBox.Dispose();
            GC.Collect();

        }
        #endregion

        #region Properties

        /// <summary>
        /// Visibility of the panel that holds the policy editors; selecting a policy node sets it
        /// back to true, whatever value the host gave it.
        /// </summary>
        public bool m_propPnlSettings
        {
            get
            {
                return PnlSettings.Visible;
            }
            set
            {
                PnlSettings.Visible = value;
            }
        }

        /// <summary>
        /// Visibility of the explanation box; loading the control and selecting a category hide it,
        /// and selecting a policy shows it, so a value set here lasts only until the next
        /// selection.
        /// </summary>
        public bool m_propexpSettings
        {
            get
            {
                return grpExplain.Visible;
            }
            set
            {
                grpExplain.Visible = value;
            }
        }

        #endregion

        #region XML Parsing
        /// <summary>
        /// Check XML format
        /// </summary>
        /// <returns></returns>
        bool CheckXMLSchema()
        {
            // Expected schema: table entries are separated by ';', each table name comes before
            // ':', and its required columns follow as a comma list, e.g.
            // "Policy:KEYNAME,policy_Id,Name,CATEGORY_Id" gives the table Policy with four
            // columns.
            string strTableValues = "Category:CATEGORY_Id,Name,CATEGORY_Id_0;Policy:KEYNAME,policy_Id,Name,CATEGORY_Id;PART:DISPLAY,DEFAULT,CONTROL,REGTYPE,RANGE,Name,policy_Id";
            string[] arrTableValues = strTableValues.Split(';');
            string[] arrFieldValues;
            string strTableName ="";
            for (int Idx = 0; Idx < arrTableValues.Length; Idx++)
            {
                // The name ends at the colon; for "PART:DISPLAY,..." the colon sits at index 4, so
                // the name is "PART".
                strTableName = arrTableValues[Idx].Substring(0, arrTableValues[Idx].LastIndexOf(':'));
                // Takes everything after the colon (total length minus name length minus 1) and
                // splits it into column names.
                arrFieldValues = arrTableValues[Idx].Substring(strTableName.Length + 1, arrTableValues[Idx].Length - strTableName.Length - 1).Split(',');
                // If the table is missing, the indexer on the next line returns null, so the
                // column check throws instead of leaving this flag false.
                bool TableSchemaOk = dsAdm.Tables.Contains(strTableName);
                for (int fieldNameCheck = 0; fieldNameCheck < arrFieldValues.Length; fieldNameCheck++)
                {
                    // Each column result overwrites the table result, so the flag reflects the
                    // most recent check.
                    TableSchemaOk = dsAdm.Tables[strTableName].Columns.Contains(arrFieldValues[fieldNameCheck]);
                    // Stops at the first missing column of the current table.
                    if (TableSchemaOk == false)
                        break;
                }
                // Stops checking further tables once any table fails.
                if (TableSchemaOk == false)
                    break;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Populate Tree for each ADM settings (Apply,General,Logging,...,others)
        /// </summary> 
        public void PopulateADMSettingsTree()
        {
            // Clearing first and re-adding the root means repeated calls rebuild the tree instead
            // of appending to it.
            treeView1.Nodes.Clear();
            treeView1.ImageList = imageList1;
            // The third argument is an assignment: it sets the tree's ImageIndex to 0 and passes 0
            // as the node image; the same pattern later passes 3 for policy nodes.
            treeView1.Nodes.Add("NorriTor Authentication Client", "NorriTor Authentication Client", treeView1.ImageIndex = 0);

            // Row index of the last subcategory that was nested under a parent; category rows at
            // or below it are not added again at the top level.
            int oldCategoryId = -1;
            // oldPolicyId and policyId ensure that a policy with several PART rows gets only one
            // tree node.
            short oldPolicyId = -1;
            short policyId = -1;

            //Checky XML Schema
            bool xmlSchemaValid = CheckXMLSchema();

            if (xmlSchemaValid)
            {

                //Tree View
                for (int Id = 0; Id < dsAdm.Tables["Category"].Rows.Count; Id++)
                {

                    // Example: if row 2 has a child at row 3, oldCategoryId becomes 3, so when Id
                    // reaches 3 that row is skipped instead of becoming a second top-level node.
                    if (Id > oldCategoryId)
                    {

                        // Category nodes get an empty key; only policy nodes carry a Name, which
                        // the selection handler uses as a Policy_Id.
                        treeView1.Nodes[0].Nodes.Add("", dsAdm.Tables["Category"].Rows[Id]["Name"].ToString(), (treeView1.ImageIndex = 0));
                        // Parent linkage compares CATEGORY_Id_0 with the row position Id, so it
                        // assumes the category ids match the row order.
                        if (dsAdm.Tables["Category"].Select("CATEGORY_Id_0 = " + Id).Length > 0)
                        {
                            // Column position 1 of the first child row is taken as the child's row
                            // index; only the first child of a category is nested.
                            oldCategoryId = System.Convert.ToInt16((dsAdm.Tables["Category"].Select("CATEGORY_Id_0 = " + Id)[0].ItemArray[1]));

                            // Nodes.Count - 1 is the category node added just above; the child
                            // becomes its first subnode.
                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Nodes.Add("", dsAdm.Tables["Category"].Rows[oldCategoryId]["Name"].ToString(), (treeView1.ImageIndex = 0));
                            #region Check LAST RECORD
                            // Table and column names appear in mixed case ("policy", "Policy_Id");
                            // DataSet name lookups fall back to case-insensitive matching when
                            // only one name matches.
                            for (int LastItemindex = 0; LastItemindex < dsAdm.Tables["policy"].Rows.Count; LastItemindex++)
                            {

                                if (oldCategoryId == System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[LastItemindex]["CATEGORY_Id"]))
                                {
                                    for (int Index = 0; Index < dsAdm.Tables["PART"].Rows.Count; Index++)
                                    {

                                        // A policy appears in the tree only if at least one PART
                                        // row shares its Policy_Id.
                                        if (System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[LastItemindex]["Policy_Id"]) == (System.Convert.ToInt16(dsAdm.Tables["PART"].Rows[Index]["Policy_Id"])))
                                        {
                                            policyId = System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[LastItemindex]["Policy_Id"]);

                                            if (oldPolicyId != policyId)
                                            {
                                                // Node key = Policy_Id and text = the PART row's
                                                // Display; Nodes[0] under the category is the
                                                // subcategory added above, and image 3 is the
                                                // unselected-policy icon.
                                                treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Nodes[0].Nodes.Add(dsAdm.Tables["PART"].Rows[Index]["Policy_Id"].ToString(), dsAdm.Tables["PART"].Rows[Index]["Display"].ToString(), (treeView1.ImageIndex = 3));
                                                oldPolicyId = policyId;
                                            }
                                        }
                                    }
                                }
                            }
                            #endregion
                        }
                        // Reset so that the last policy id from the subcategory loop cannot
                        // suppress a policy with the same id in the loop below.
                        oldPolicyId = -1;
                        policyId = -1;
                        #region Check NEXT LAST RECORD
                        // Policies placed directly in this category are matched by the CATEGORY_Id
                        // column value, not by row position, and are added after the subcategory
                        // node.
                        for (int policyIndex = 0; policyIndex < dsAdm.Tables["policy"].Rows.Count; policyIndex++)
                        {

                            if (System.Convert.ToInt16(dsAdm.Tables["Category"].Rows[Id]["CATEGORY_Id"]) == System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[policyIndex]["CATEGORY_Id"]))
                            {
                                for (int partIndex = 0; partIndex < dsAdm.Tables["PART"].Rows.Count; partIndex++)
                                {

                                    if (System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[policyIndex]["Policy_Id"]) == (System.Convert.ToInt16(dsAdm.Tables["PART"].Rows[partIndex]["Policy_Id"])))
                                    {
                                        policyId = System.Convert.ToInt16(dsAdm.Tables["policy"].Rows[policyIndex]["Policy_Id"]);

                                        if (oldPolicyId != policyId)
                                        {
                                            // Added to the category node itself, next to its
                                            // subcategory.
                                            treeView1.Nodes[0].Nodes[treeView1.Nodes[0].Nodes.Count - 1].Nodes.Add(dsAdm.Tables["PART"].Rows[partIndex]["Policy_Id"].ToString(), dsAdm.Tables["PART"].Rows[partIndex]["Display"].ToString(), (treeView1.ImageIndex = 3));
                                            oldPolicyId = policyId;
                                        }
                                    }
                                }
                            }
                        }
                        #endregion
                    }
                }
            }
        }

        #region Events
        /// <summary>
        /// called on load
        /// </summary>
        private void ADM_Settings_Load(object sender, EventArgs e)
        {
            TreeNodeCollection nodes = treeView1.Nodes;
            // Expanding the root shows the top-level categories and also fires BeforeExpand and
            // AfterExpand, which set the root's icons.
            treeView1.Nodes[0].Expand();
            // The explanation box stays hidden until a policy node is selected.
            grpExplain.Visible = false;

        }

        /// <summary>
        /// called when a node in tree is selected 
        /// for policies the controls are built from the values in the xml data
        /// </summary>
        private void treeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            #region Change Selected Node Image
            // Policy icons swap on selection: the unselected icon (3) shows the selected icon (2)
            // while the node is selected, and the reverse for 2.
            if (e.Node.ImageIndex == 3)
            {
                e.Node.SelectedImageIndex = 2;
            }
            else if (e.Node.ImageIndex == 2)
            {

                e.Node.SelectedImageIndex = 3;
            }

            // For folder nodes, the selected icon follows the expansion state: 1 for open, 0 for
            // closed.
            if (e.Node.ImageIndex == 0 || e.Node.ImageIndex == 1)
            {
                if (e.Node.IsExpanded)
                {
                    e.Node.SelectedImageIndex = 1;
                }
                else
                {
                    e.Node.SelectedImageIndex = 0;
                }
            }
            #endregion

            #region Dispose the Objects
            //Controls Dispose
            if (chkBox != null)
                chkBox.Dispose();
            if (label != null)
                label.Dispose();
            if (numeric != null)
                numeric.Dispose();
            if (comboBox != null)
                comboBox.Dispose();
            if (txtBox != null)
                txtBox.Dispose();
            // The composite editors are disposed along with the simple controls.
            if (singleLogon != null)
                singleLogon.Dispose();
            if (disableCrypto != null)
                disableCrypto.Dispose();
            if (SMKeys != null)
                SMKeys.Dispose();
            // The fields hold only the last editor of each kind, so the earlier ones are found in
            // the panel.
            for (int i = PnlSettings.Controls.Count - 1; i >= 0; i--)
                if (PnlSettings.Controls[i] != label1 && PnlSettings.Controls[i] != flPanel1)
                    PnlSettings.Controls[i].Dispose();

            #endregion

            #region Clear Texts and Controls
            // Help text is cleared before the new selection fills it, so a failed lookup below
            // leaves it empty.
            txtHelpText.Text = "";

            // Disposing a policy control also takes it out of the panel.
            while (flPanel1.Controls.Count > 0)
                flPanel1.Controls[0].Dispose();
            // Only CHECKBOX rows make flPanel1 visible again.
            flPanel1.Visible = false;

            
            #endregion
            DataRow[] datarows = new DataRow[10];
            DataRow[] lineDatarow = new DataRow[10];
            try
            {
                // Selecting the root node builds no editors, so the panel is left empty.
                if (treeView1.SelectedNode.Text == "NorriTor Authentication Client")
                {
                    grpExplain.Visible = false;
                }
                else if (treeView1.SelectedNode.Text == "General Settings" || treeView1.SelectedNode.Text == "Token-Domain Password Settings" ||
     treeView1.SelectedNode.Text == "Initialization Settings" || treeView1.SelectedNode.Text == "API Initialization Settings" ||
     treeView1.SelectedNode.Text == "Tools UI Initialization Settings" || treeView1.SelectedNode.Text == "Tools UI Settings" ||
     treeView1.SelectedNode.Text == "Certificate Expiration Warning Settings" || treeView1.SelectedNode.Text == "CAPI Settings" ||
     treeView1.SelectedNode.Text == "Certificate Store Settings" || treeView1.SelectedNode.Text == "Token Password Expiration Warning Settings" ||
     treeView1.SelectedNode.Text == "Tools UI Access Control List" || treeView1.SelectedNode.Text == "IEXPLORER.EXE Settings" || treeView1.SelectedNode.Text == "Reader Settings" ||
     treeView1.SelectedNode.Text == "CNG Key Storage Provider Settings" || treeView1.SelectedNode.Text == "Token Password Quality Settings" || treeView1.SelectedNode.Text == "Security Settings")
                {
                    // Looks up the category by its node text; column position 0 of that row is
                    // used as the description, and a missing row throws here, which the catch
                    // below absorbs.
                    datarows = dsAdm.Tables["CATEGORY"].Select("Name ='" + e.Node.Text.ToString() + "'");
                    txtHelpText.Text = datarows[0].ItemArray[0].ToString();
                    // For categories, the description appears in label1 instead of the explanation
                    // box, so both the box and the help text are hidden.
                    grpExplain.Visible = false;
                    txtHelpText.Visible = false;

                    #region Label
                    // label1 was skipped by the dispose loop above; BringToFront keeps it above
                    // any other panel content.
                    PnlSettings.Controls.Add(label1);
                    label1.BringToFront();


                    label1.Visible = true;
                    string strlabel = datarows[0].ItemArray[0].ToString();
                    // The data stores line breaks as a literal backslash followed by n; for
                    // example "A\nB" is shown on two lines.
                    label1.Text = (strlabel.Replace(@"\n", "\r\n"));
                    #endregion
                }
                else
                {
                    // All PART rows of the selected policy, one editor per row; any category not
                    // named in the list above also reaches this point, and its empty Name makes
                    // the filter fail and the catch end the handler.
                    datarows = dsAdm.Tables["PART"].Select(" Policy_Id ='" + e.Node.Name + "'");
                    // The policy row's column position 1 becomes the explanation text.
                    lineDatarow = dsAdm.Tables["policy"].Select(" Policy_Id =" + e.Node.Name);
                    grpExplain.Visible = true;
                    PnlSettings.Visible = true;
                    txtHelpText.Visible = true;
                    label1.Visible = false;
                    txtHelpText.Text = (lineDatarow[0].ItemArray[1].ToString()).Replace(@"\n", "\r\n");
                    // GetUpperBound(0) is the last index: 3 rows give 2, and 0 rows give -1, so
                    // the loop does not run.
                    int NoOfIteration = datarows.GetUpperBound(0);
                    // Non-zero once a CHECKBOX editor has been added; later labels then move from
                    // y=7 to y=35 so they sit below the checkbox area.
                    int addedCount = 0;
                    int validCount = 0;
                    int Index = 0;

                    //Remove Checkbox
                    Controls.Remove(chkBox);
                    Controls.Remove(label);
                    Controls.Remove(numeric);

                    foreach (Control c in flPanel1.Controls)
                    {
                        flPanel1.Controls.Remove(c);
                        flPanel1.Controls.Clear();
                    }

                    for (Index = 0; Index <= NoOfIteration; Index++)
                    {
                        // Column positions used throughout this loop: 0 display text, 1 control
                        // type, 3 range, 4 current default, 5 value list.
                        string strControlType = datarows[Index].ItemArray[1].ToString();

                        // validCount is reused as a loop counter inside the editor blocks, so its
                        // value only matters for the CHECKBOX assignment below.
                        validCount = Index;
                        #region CHECKBOX

                        //Complete ADM available in CHECKBOX
                        if (strControlType == "CHECKBOX")
                        {
                            flPanel1.Visible = true;


                            // Both the text and the Id are the display text;
                            // ad_ChkBoxClickedExecuter later finds the PART rows by that same
                            // text.
                            ad = new admPolicy();
                            ad.PAdmText = datarows[Index].ItemArray[0].ToString();
                            ad.Id = datarows[Index].ItemArray[0].ToString();


                            string strChkBox = "";
                            //If REG_DWORD is available
                            strChkBox = datarows[Index].ItemArray[4].ToString();
                            // An empty default leaves the checkbox in admPolicy's initial state.
                            if (strChkBox != "")
                            {
                                // "0" or "1" is converted to Int16 and then to bool; non-numeric
                                // text throws, and the catch stops building the remaining editors.
                                ad.PAdmPolicyChecked = (System.Convert.ToBoolean(System.Convert.ToInt16(strChkBox)));

                            }

                            flPanel1.Controls.Add(ad);

                            // Sets the counter to the row position plus one; for example, a
                            // checkbox at Index 0 makes a following NUMERIC label go to y=35.
                            addedCount = validCount = validCount + 1;
                            // The handler receives the checked state together with the display
                            // text.
                            ad.ChkBoxClickedExecuter += new ChkBoxClicked(ad_ChkBoxClickedExecuter);
                        #endregion
                        }
                        else if (strControlType == "NUMERIC")
                        {
                            #region NUMERIC

                            numeric = new NumericUpDown();
                            label = new Label();
                            label.AutoSize = true;
                            // The first editor's label starts at y=7; after a checkbox it moves to
                            // y=35.
                            if (addedCount == 0)
                                label.Location = new System.Drawing.Point(11, 7);
                            else
                                label.Location = new System.Drawing.Point(11, 35);
                            string strnumtext = datarows[Index].ItemArray[0].ToString();
                            string[] strarrnumtext = strnumtext.Split(' ');
                            string strJointext = "";
                            bool bnumflag = false;
                            // Word wrap at 37 characters: words are added while the word length
                            // plus the joined length stays under 37. Example: "Maximum number of
                            // retries before lock" joins up to " ... before" (length 33); "lock"
                            // would reach 37, so a line break is inserted at index 33, just before
                            // "lock".
                            for (validCount = 0; validCount < strarrnumtext.Length; validCount++)
                            {
                                if (strarrnumtext[validCount].Length + strJointext.Length < 37)
                                {
                                    strJointext = strJointext + " " + strarrnumtext[validCount];
                                }
                                else
                                {
                                    bnumflag = true;
                                    break;
                                }
                            }
                            if (bnumflag)
                            {
                                // The joined text has one leading space per word, so its length
                                // points just past the space that follows the last word that fit.
                                label.Text = strnumtext.Insert(strJointext.Length, "\r\n");
                            }
                            else
                            {
                                label.Text = strnumtext;
                            }

                            // Both controls go directly into PnlSettings, not into flPanel1.
                            PnlSettings.Controls.Add(label);
                            label.BringToFront();
                            PnlSettings.Controls.Add(numeric);

                            // Provisional bounds; the RANGE column replaces them below.
                            numeric.Minimum = 0;
                            numeric.Maximum = 1024;
                            numeric.Width = 50;
                            numeric.Height = 13;

                            // Placed 5 px to the right of the label, on the same row.
                            numeric.Location = new System.Drawing.Point(label.Location.X + label.Width + 5, label.Location.Y);
                            string strnumRange = datarows[Index].ItemArray[3].ToString();
                            // RANGE has the form "min..max": "1..60" splits into ["1","","60"]; a
                            // RANGE with fewer than three parts throws on the next index.
                            string[] arrnumrange = strnumRange.Split('.');

                            // Bounds are parsed as Int16, so a value above 32767 throws and ends
                            // the build.
                            numeric.Minimum = Convert.ToInt16(arrnumrange[0].ToString());

                            // An empty maximum, as in "0..", gives the editor a maximum of 999999.
                            if (arrnumrange[2].ToString() != "")
                                numeric.Maximum = Convert.ToInt16(arrnumrange[2].ToString());
                            else
                                numeric.Maximum = 999999;

                            string numvalue = "";
                            // Column 4 holds the stored default; NumericUpDown also throws if this
                            // value falls outside the range set above.
                            numvalue = datarows[Index].ItemArray[4].ToString();
                            // DEFAULT is parsed as Int32. A default that is not a number throws,
                            // and the catch below then stops building the remaining editors.
                            numeric.Value = (Convert.ToInt32(numvalue));
                            numeric.BringToFront();
                            numeric.Visible = true;
                            // Subscribed after Value is set, so loading the stored default does
                            // not write it back.
                            numeric.ValueChanged += new EventHandler(numeric_ValueChanged);
                            #endregion
                        }
                        else if (strControlType == "DROPDOWNLIST")
                        {
                            #region DROPDOWNLIST
                            comboBox = new ComboBox();
                            // Unsorted, so item k stays paired with value-list entry k;
                            // DropDownList style lets the user pick only from the list.
                            comboBox.Sorted = false;
                            comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                            label = new Label();
                            if (addedCount == 0)
                                label.Location = new System.Drawing.Point(11, 7);
                            else
                                label.Location = new System.Drawing.Point(11, 35);
                            label.Text = datarows[Index].ItemArray[0].ToString();
                            label.AutoSize = true;

                            string strText = datarows[Index].ItemArray[0].ToString();
                            string[] strArr = strText.Split(' ');
                            string strJoinText = "";
                            bool bFlag = false;
                            // The same word wrap as the NUMERIC label, but with a 45-character
                            // limit.
                            for (validCount = 0; validCount < strArr.Length; validCount++)
                            {
                                if (strArr[validCount].Length + strJoinText.Length < 45)
                                {
                                    strJoinText = strJoinText + " " + strArr[validCount];
                                }
                                else
                                {
                                    bFlag = true;
                                    break;
                                }
                            }
                            if (bFlag)
                            {
                                label.Text = strText.Insert(strJoinText.Length, "\r\n");
                            }
                            else
                            {
                                label.Text = strText;
                            }
                            PnlSettings.Controls.Add(label);
                            label.BringToFront();
                            comboBox.Width = 236;
                            comboBox.Height = 21;
                            // The range, value list and default are read from the policy's first
                            // PART row (index 0), not from datarows[Index].
                            string comboRange = datarows[0].ItemArray[3].ToString();
                            // The comma list of display texts (RANGE) and the comma list from
                            // column 5 are paired by position; if the value list is shorter, the
                            // build throws and the catch ends it.
                            string[] arrcomborange = comboRange.Split(',');
                            int Cnt = arrcomborange.GetUpperBound(0);

                            string comboValues = datarows[0].ItemArray[5].ToString();
                            string[] arrcombovalues = comboValues.Split(',');
                            for (int k = 0; k <= Cnt; k++)
                            {
                                comboBox.Items.Add(new Item(arrcomborange[k].ToString(), arrcombovalues[k].ToString()));
                            }

                            string strcbTxt = "";
                            strcbTxt = datarows[0].ItemArray[4].ToString();
                            comboBox.SelectedText = "";
                            // FindString returns the first item whose text starts with the stored
                            // default, or -1 if none does, which leaves the list with no
                            // selection.
                            int index = comboBox.FindString(strcbTxt);
                            comboBox.SelectedIndex = index;

                            PnlSettings.Controls.Add(comboBox);
                            comboBox.BringToFront();
                            // Placed below the label: y = label top + label height + 9.
                            comboBox.Location = new System.Drawing.Point(label.Location.X + 4, label.Location.Y + 2 + label.Height + 7);
                            comboBox.SelectedIndexChanged += new EventHandler(comboBox_SelectedIndexChanged);
                            #endregion
                        }
                        else if (strControlType == "SINGLELOGON")
                        {
                            #region SINGLELOGON

                            // The Id is the display text, the same text the Changed handler uses
                            // for the row lookup.
                            singleLogon = new uSingleLogon();
                            singleLogon.Id = datarows[Index].ItemArray[0].ToString();

                            label = new Label();
                            if (addedCount == 0)
                                label.Location = new System.Drawing.Point(11, 7);
                            else
                                label.Location = new System.Drawing.Point(11, 35);
                            label.Text = datarows[Index].ItemArray[0].ToString();
                            label.AutoSize = true;

                            string strText = datarows[Index].ItemArray[0].ToString();
                            string[] strArr = strText.Split(' ');
                            string strJoinText = "";
                            bool bFlag = false;
                            for (validCount = 0; validCount < strArr.Length; validCount++)
                            {
                                if (strArr[validCount].Length + strJoinText.Length < 45)
                                {
                                    strJoinText = strJoinText + " " + strArr[validCount];
                                }
                                else
                                {
                                    bFlag = true;
                                    break;
                                }
                            }
                            if (bFlag)
                            {
                                label.Text = strText.Insert(strJoinText.Length, "\r\n");
                            }
                            else
                            {
                                label.Text = strText;
                            }
                            PnlSettings.Controls.Add(label);
                            label.BringToFront();
                            singleLogon.Width = 236;
                            singleLogon.Height = 21;

                            string comboRange = datarows[0].ItemArray[3].ToString();
                            string[] arrcomborange = comboRange.Split(',');
                            int Cnt = arrcomborange.GetUpperBound(0);
                            // The first two RANGE entries become the captions of the two
                            // checkboxes; a RANGE with only one entry throws.
                            singleLogon.MasterCheckBox.Text = arrcomborange[0].ToString();
                            singleLogon.SlaveCheckBox.Text = arrcomborange[1].ToString();
                            // DEFAULT must parse as Int16.
                            singleLogon.Value = Convert.ToInt16(datarows[0].ItemArray[4]);
                            PnlSettings.Controls.Add(singleLogon);
                            singleLogon.BringToFront();
                            singleLogon.Location = new System.Drawing.Point(label.Location.X + 4, label.Location.Y + 2 + label.Height + 7);
                            // The handler writes the reported value to DEFAULT, matching rows by
                            // the policy display text.
                            singleLogon.Changed += new SingleLogonClicked(singleLogon_SelectedIndexChanged);
                            #endregion
                        }
                        else if (strControlType == "SMKEYS")
                        {
                            #region SMKEYS
                            // SMKEYS gets no separate label: the display text becomes the editor's
                            // caption, and the stored default is passed in as text.
                            SMKeys = new uSMKeys();
                            SMKeys.isMANkeys.Text = datarows[0].ItemArray[0].ToString();
                            SMKeys.txtMANkeys = datarows[0].ItemArray[4].ToString();
                            PnlSettings.Controls.Add(SMKeys);
                            SMKeys.BringToFront();
                            SMKeys.Changed += new setMANkeys(MANkeys_Set);

                            #endregion
                        }
                        else if (strControlType == "DISABLECRYPTO")
                        {
                            #region DISABLECRYPTO

                            // As with SINGLELOGON, the Id is the display text.
                            disableCrypto = new uDisableCrypto();
                            disableCrypto.Id = datarows[Index].ItemArray[0].ToString();

                            label = new Label();
                            if (addedCount == 0)
                                label.Location = new System.Drawing.Point(11, 7);
                            else
                                label.Location = new System.Drawing.Point(11, 35);

                            label.Text = datarows[Index].ItemArray[0].ToString();
                            label.AutoSize = true;

                            string strText = datarows[Index].ItemArray[0].ToString();
                            string[] strArr = strText.Split(' ');
                            string strJoinText = "";
                            bool bFlag = false;
                            for (validCount = 0; validCount < strArr.Length; validCount++)
                            {
                                if (strArr[validCount].Length + strJoinText.Length < 45)
                                {
                                    strJoinText = strJoinText + " " + strArr[validCount];
                                }
                                else
                                {
                                    bFlag = true;
                                    break;
                                }
                            }
                            if (bFlag)
                            {
                                label.Text = strText.Insert(strJoinText.Length, "\r\n");
                            }
                            else
                            {
                                label.Text = strText;
                            }
                            PnlSettings.Controls.Add(label);
                            label.BringToFront();
                            disableCrypto.Width = 236;
                            disableCrypto.Height = 21;

                            string comboRange = datarows[0].ItemArray[3].ToString();
                            string[] arrcomborange = comboRange.Split(',');
                            int Cnt = arrcomborange.GetUpperBound(0);
                            // Every RANGE entry becomes a choice in the master combo box.
                            for (int k = 0; k < arrcomborange.Length; k++)
                            {
                                disableCrypto.MasterComboBox.Items.Add(arrcomborange[k].ToString());
                            }
                            string comboTextValue = datarows[0].ItemArray[4].ToString();

                            // "None" and "Obsolete" are selected directly; any other stored value
                            // counts as a manual entry, e.g. "X" puts X in the text box and
                            // selects "Manual".
                            if (comboTextValue == "None" || comboTextValue == "Obsolete")
                            {
                                disableCrypto.MasterComboBox.Text = comboTextValue;
                            }
                            else
                            {
                                disableCrypto.SlaveTextBox.Text = comboTextValue;
                                disableCrypto.MasterComboBox.Text = "Manual";
                            }
                            // Value keeps the raw stored string, whichever branch was taken above.
                            disableCrypto.Value = datarows[0].ItemArray[4].ToString();

                            PnlSettings.Controls.Add(disableCrypto);
                            disableCrypto.BringToFront();
                            disableCrypto.Location = new System.Drawing.Point(label.Location.X + 4, label.Location.Y + 2 + label.Height + 7);
                            disableCrypto.Changed += new DisableCryptoChanged(DisableCrypto_SelectedIndexChanged);
                            #endregion
                        }

                        else if (strControlType == "EDITTEXT")
                        {
                            #region EDITTEXT
                            // Unlike the combo box editors, the text editor's label is not
                            // wrapped.
                            txtBox = new TextBox();

                            label = new Label();
                            if (addedCount == 0)
                                label.Location = new System.Drawing.Point(11, 7);
                            else
                                label.Location = new System.Drawing.Point(11, 35);
                            label.Text = datarows[Index].ItemArray[0].ToString();
                            label.AutoSize = true;
                            PnlSettings.Controls.Add(label);
                            label.BringToFront();
                            PnlSettings.Controls.Add(txtBox);
                            txtBox.BringToFront();
                            txtBox.Text = "";

                            txtBox.Width = 236;
                            txtBox.Height = 21;
                            string strTxt = "";
                            strTxt = datarows[0].ItemArray[4].ToString();
                            // An empty default leaves the box blank.
                            if (strTxt != "")
                            {
                                txtBox.Text = strTxt;
                            }
                            // Placed below the label with a 7 px gap, 2 px less than the other
                            // editors.
                            txtBox.Location = new System.Drawing.Point(label.Location.X + 4, label.Location.Y + label.Height + 7);
                            // Subscribed after the initial text is set, so loading the default
                            // does not fire a write.
                            txtBox.TextChanged += new EventHandler(txtBox_TextChanged);
                            #endregion
                        }
                    }
                }

            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (lineDatarow != null)
                    lineDatarow = null;
                GC.Collect();
            }
        }

        //Event for Admpolicy Checkbox change
        void ad_ChkBoxClickedExecuter(bool chkedState, string policyName)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];

            TreeNode treenode = treeView1.SelectedNode;
            try
            {
                // The bool is stored as 0 or 1, the same format that is read back when the
                // checkbox is built.
                int boolval = Convert.ToInt16(chkedState);
                // Rows are matched by DISPLAY text, and only the first match is updated, so two
                // policies sharing a display text share this write.
                datarows = dsAdm.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = boolval;
                // dsProject gets the same value; if it has no such row, the exception is caught
                // after dsAdm has already been updated.
                datarows = dsProject.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = boolval;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                GC.Collect();
            }
        }

        //Event for Numeric change
        void numeric_ValueChanged(object sender, EventArgs e)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];
            try
            {
                // The selected node's Name is the Policy_Id used for the row lookup below.
                TreeNode treeNode = treeView1.SelectedNode;
                // The edited editor's value is written; the maximum can reach 999999.
                int numDefaultVal = Convert.ToInt32(((NumericUpDown)sender).Value);
                datarows = dsAdm.Tables["PART"].Select(" Policy_Id =" + treeNode.Name);
                // Every NUMERIC row of the policy gets the new value, so two numeric editors in
                // one policy overwrite each other's stored value.
                for (int kk = 0; kk <= datarows.GetUpperBound(0); kk++)
                {
                    if (datarows[kk]["CONTROL"].ToString() == "NUMERIC")
                        datarows[kk]["DEFAULT"] = numDefaultVal;
                }
                // In dsProject the row is found by the node text, which is the first PART row's
                // Display that the tree was built from.
                dataRowsSlaveKeys = dsProject.Tables["PART"].Select("DISPLAY ='" + treeNode.Text.ToString() + "'");
                dataRowsSlaveKeys[0]["DEFAULT"] = numDefaultVal;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                GC.Collect();
            }
        }

        //Event for Combobox Selected Item change
        void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];
            DataRow[] dataRowCurrentKeys = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                string Display = treeNode.Text;
                // The item's display text is stored as DEFAULT, which FindString matches when the
                // editor is rebuilt.
                string strValue = comboBox.GetItemText(comboBox.SelectedItem);
                Item item = (Item)comboBox.SelectedItem;
                // Only the policy's first PART row is updated, the same row the list was built
                // from.
                datarows = dsAdm.Tables["PART"].Select(" Policy_Id =" + treeNode.Name);
                datarows[0]["DEFAULT"] = strValue;
                // The paired value goes to REGCURRENTVALUE in dsAdm only; dsProject receives only
                // DEFAULT.
                datarows[0]["REGCURRENTVALUE"] = item.Value;
                dataRowsSlaveKeys = dsProject.Tables["PART"].Select(" Policy_Id =" + treeNode.Name);
                dataRowsSlaveKeys[0]["DEFAULT"] = strValue;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                if (dataRowCurrentKeys != null)
                    dataRowCurrentKeys = null;
                GC.Collect();
            }
        }

        //Event for SingleLogin Selected Item change
        void singleLogon_SelectedIndexChanged(int value, string policyName)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                // The value is written under the policy display text reported by the editor, first
                // match only.
                datarows = dsAdm.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
                datarows = dsProject.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                GC.Collect();
            }
        }

        //Event for MANkeys ON/OFF
        void MANkeys_Set(string value, string policyName)
        {
            DataRow[] datarows = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                // The string reported by the editor is stored unchanged as DEFAULT.
                datarows = dsAdm.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
                datarows = dsProject.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                GC.Collect();
            }


        }

        /// <summary>
        /// Receives the raw string from uDisableCrypto and stores it as DEFAULT in both data sets;
        /// on the next build, "None" and "Obsolete" select those entries and anything else is shown
        /// as a manual value.
        /// </summary>
        void DisableCrypto_SelectedIndexChanged(string value, string policyName)
        {
            DataRow[] datarows = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                datarows = dsAdm.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
                datarows = dsProject.Tables["PART"].Select(" DISPLAY ='" + policyName + "'");
                datarows[0]["DEFAULT"] = value;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                GC.Collect();
            }
        }


        //Event for EditText change
        void txtBox_TextChanged(object sender, EventArgs e)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];
            DataRow[] dataRowslblsServiceName = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                string Display = treeNode.Text;
                // Reads the txtBox field, which is the last text editor built.
                string strText = txtBox.Text.ToString();
                // Only the first PART row of the selected policy is updated, in dsAdm and then in
                // dsProject.
                datarows = dsAdm.Tables["PART"].Select(" Policy_Id =" + treeNode.Name);
                datarows[0]["DEFAULT"] = strText;
                dataRowsSlaveKeys = dsProject.Tables["PART"].Select(" Policy_Id =" + treeNode.Name);
                dataRowsSlaveKeys[0]["DEFAULT"] = strText;
            }
            catch (Exception ewx)
            {

            }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                if (dataRowslblsServiceName != null)
                    dataRowslblsServiceName = null;
                GC.Collect();
            }
        }

        //Event for Listview Item check change
        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            DataRow[] datarows = new DataRow[10];
            DataRow[] dataRowsSlaveKeys = new DataRow[10];
            TreeNode treeNode = treeView1.SelectedNode;
            try
            {
                string Display = e.Item.Text;
                // The checked state is stored as 0 or 1 under the PART row whose DISPLAY equals
                // the item text.
                int boolval = Convert.ToInt16(e.Item.Checked);
                datarows = dsAdm.Tables["PART"].Select(" DISPLAY ='" + e.Item.Text + "'");
                datarows[0]["DEFAULT"] = boolval;
                datarows = dsProject.Tables["PART"].Select(" DISPLAY ='" + e.Item.Text + "'");
                datarows[0]["DEFAULT"] = boolval;
            }
            catch { }
            finally
            {
                if (datarows != null)
                    datarows = null;
                if (dataRowsSlaveKeys != null)
                    dataRowsSlaveKeys = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Updates the tree nodes when a parent node expands
        /// </summary>
        private void treeView1_AfterExpand(object sender, TreeViewEventArgs e)
        {
            // A selected folder shows the opened icon as its selected image; an unselected node
            // gets image 1 as its normal image.
            if (e.Node.IsSelected)
            {
                if (e.Node.ImageIndex == 0)
                {
                    e.Node.SelectedImageIndex = 1;
                }
            }
            else
            {
                e.Node.ImageIndex = 1;
            }
            if (e.Node.ImageIndex == 3)
            {

                // A policy icon of 2 is switched to 2 only if it was 3, so the unselected-policy
                // image becomes the selected one.
                e.Node.ImageIndex = 2;
            }
        }

        /// <summary>
        /// Updates the tree nodes or icons before the parent node expands
        /// </summary>
        private void treeView1_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Runs before AfterExpand; for a selected node it flips the selected image based on
            // the current image.
            if (e.Node.IsSelected)
            {
                if (e.Node.ImageIndex == 1)
                {
                    e.Node.SelectedImageIndex = 0;
                }
                else
                {
                    e.Node.SelectedImageIndex = 1;
                }
            }
            else
            {
                // An unselected node gets the opened-folder image before it expands.
                e.Node.ImageIndex = 1;
            }

            if (e.Node.ImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
            }
        }

        /// <summary>
        /// Updates the nodes of the tree when a parent node collapses
        /// </summary>
        private void treeView1_AfterCollapse(object sender, TreeViewEventArgs e)
        {
            // A collapsed folder that still shows the opened icon goes back to the closed icon 0.
            if (!e.Node.IsExpanded && e.Node.ImageIndex == 1)
            {
                e.Node.ImageIndex = 0;
            }
            // A selected node's selected image switches from opened (1) to closed (0).
            if (e.Node.IsSelected)
            {
                if (e.Node.SelectedImageIndex == 1)
                {
                    e.Node.SelectedImageIndex = 0;
                }
            }
            else
            {
                // An unselected node always ends with the closed-folder image.
                e.Node.ImageIndex = 0;
            }
            // Restores a selected-policy image (2) to the unselected one (3).
            if (e.Node.ImageIndex == 2)
            {
                e.Node.ImageIndex = 3;
            }
        }
        #endregion


    }
}
