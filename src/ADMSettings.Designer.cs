using System.ComponentModel;
using System.Windows.Forms;

namespace BrandingTool
{
    partial class ADMSettings
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ADMSettings));
            System.Windows.Forms.TreeNode treeNode20 = new System.Windows.Forms.TreeNode("NorriTor Authentication Client");
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.treeView1 = new System.Windows.Forms.TreeView();
            this.grpExplain = new System.Windows.Forms.GroupBox();
            this.txtHelpText = new System.Windows.Forms.TextBox();
            this.PnlSettings = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.flPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.groupBox1.SuspendLayout();
            this.grpExplain.SuspendLayout();
            this.PnlSettings.SuspendLayout();
            this.SuspendLayout();
    //
    // imageList1
    //
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "Category_closed.png");
            this.imageList1.Images.SetKeyName(1, "Category_opened.png");
            this.imageList1.Images.SetKeyName(2, "policy_selected.png");
            this.imageList1.Images.SetKeyName(3, "policy_unselected.png");
    //
    //groupBox1
    //
            this.groupBox1.Controls.Add(this.treeView1);
            this.groupBox1.Controls.Add(this.grpExplain);
            this.groupBox1.Controls.Add(this.PnlSettings);
            this.groupBox1.Location = new System.Drawing.Point(5, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(660, 380);
            this.groupBox1.TabIndex = 7;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "Policy Settings";
    //
    //TreeView1
    //
            this.treeView1.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.treeView1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.treeView1.ImageIndex = 0;
            this.treeView1.ImageList = this.imageList1;
            this.treeView1.LineColor = System.Drawing.Color.DarkTurquoise;
            this.treeView1.Location = new System.Drawing.Point(6, 16);
            this.treeView1.Name = "treeView1";
            treeNode20.Name = "Node0";
            treeNode20.Text = "NorriTor Authentication Client";
            this.treeView1.Nodes.AddRange(new System.Windows.Forms.TreeNode[] {
				treeNode20
			}
			);
            this.treeView1.SelectedImageIndex = 0;
            this.treeView1.Size = new System.Drawing.Size(382, 355);
            this.treeView1.TabIndex = 0;
            this.treeView1.AfterCollapse += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterCollapse);
            this.treeView1.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.treeView1_BeforeExpand);
            this.treeView1.AfterExpand += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterExpand);
            this.treeView1.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.treeView1_AfterSelect);
    //
    // grpExplain
    //
            this.grpExplain.Controls.Add(this.txtHelpText);
            this.grpExplain.Location = new System.Drawing.Point(403, 130);
            this.grpExplain.Name = "grpExplain";
            this.grpExplain.Size = new System.Drawing.Size(257, 238);
            this.grpExplain.TabIndex = 6;
            this.grpExplain.TabStop = false;
            this.grpExplain.Text = "Explanation";
    //
    // txtHelpText
    //
            this.txtHelpText.BackColor = System.Drawing.SystemColors.Control;
            this.txtHelpText.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtHelpText.ForeColor = System.Drawing.SystemColors.HotTrack;
            this.txtHelpText.Location = new System.Drawing.Point(10, 24);
            this.txtHelpText.Multiline = true;
            this.txtHelpText.Name = "txtHelpText";
            this.txtHelpText.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.txtHelpText.Size = new System.Drawing.Size(240, 208);
            this.txtHelpText.TabIndex = 9;
            this.txtHelpText.Text = "Help text";
    //
    //PnlSettings
    //
            this.PnlSettings.Controls.Add(this.label1);
            this.PnlSettings.Controls.Add(this.flPanel1);
            this.PnlSettings.Location = new System.Drawing.Point(394, 16);
            this.PnlSettings.Name = "PnlSettings";
            this.PnlSettings.Size = new System.Drawing.Size(260, 355);
            this.PnlSettings.TabIndex = 8;
    //
    // Label1
    //
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 5);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(35, 13);
            this.label1.TabIndex = 12;
            this.label1.Text = "label1";
            this.label1.Visible = false;
    //
    // flPanel1
    //
            this.flPanel1.AutoScroll = true;
            this.flPanel1.Location = new System.Drawing.Point(3, 5);
            this.flPanel1.Name = "flPanel1";
            this.flPanel1.Size = new System.Drawing.Size(258, 107);
            this.flPanel1.TabIndex = 13;
    //
    //ADMSettings
    //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBox1);
            this.Name = "ADMSettings";
            this.Size = new System.Drawing.Size(670, 391);
            this.Load += new System.EventHandler(this.ADM_Settings_Load);
            this.groupBox1.ResumeLayout(false);
            this.grpExplain.ResumeLayout(false);
            this.grpExplain.PerformLayout();
            this.PnlSettings.ResumeLayout(false);
            this.PnlSettings.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        private ImageList imageList1;
        private GroupBox groupBox1;
        private TreeView treeView1;
        private GroupBox grpExplain;
        private Panel PnlSettings;
        private Label label1;
        private FlowLayoutPanel flPanel1;
        private TextBox txtHelpText;
    }
}
