using WindowsInstaller;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;

namespace BrandingTool
{
	public class Features : UserControl
	{
		private class TreeViewNoDoubleClick : TreeView
		{
			protected override void WndProc(ref Message m)
			{
				if (m.Msg != 515)
				{
					base.WndProc(ref m);
				}
			}
		}

		public class feature
		{
			private const int installed = 3;

			private const int notInstalled = 0;

			private const int enable = 8;

			private const int disable = 24;

			private bool setDefult;

			private bool myEnable;

			private bool myDefEnable;

			private bool myValue;

			private bool myDefVal;

			public bool Visible;

			public string Desc;

			public string Name;

			public string Title;

			public TreeNode TreeNode;

			public TreeNode m_ParentNode;

			public bool EnableAndValue
			{
				set
				{
					myEnable = value;
					myValue = value;
				}
			}

			public bool Enable
			{
				get
				{
					return myEnable;
				}
				set
				{
					myEnable = value;
					if (!setDefult)
					{
						myDefEnable = value;
					}
				}
			}

			public bool Value
			{
				get
				{
					return myValue;
				}
				set
				{
					myValue = value;
					if (!setDefult)
					{
						myDefVal = value;
					}
				}
			}

			public feature(bool enable, bool value, bool visible, string name, string desc, string title, feature parent = null)
			{
				setDefult = false;
				Enable = enable;
				Value = value;
				Visible = visible;
				Title = title;
				Desc = desc;
				Name = name;
				if (parent != null)
				{
					m_ParentNode = parent.TreeNode;
				}
				g_featureList.Add(name, this);
				setDefult = true;
			}

			public void SetDefault()
			{
				myValue = myDefVal;
				myEnable = myDefEnable;
				SetNode();
			}

			public void SetParent(TreeNode node, bool value)
			{
				node = node.Parent;
				if (node == null)
				{
					return;
				}
				if (value)
				{
					node.Checked = true;
					((feature)node.Tag).Value = value;
					return;
				}
				bool anyChildChecked = false;
				TreeNode childNode = node.FirstNode;
				do
				{
					if (childNode.Checked)
					{
						anyChildChecked = true;
					}
					childNode = childNode.NextNode;
				}
				while (childNode != null);
				node.Checked = anyChildChecked;
				((feature)node.Tag).Value = anyChildChecked;
			}

			public void CreateNode()
			{
				if (Visible && !(Title == "") && TreeNode == null)
				{
					TreeNode = ((m_ParentNode != null) ? m_ParentNode.Nodes.Add(Title) : g_treeViewFeatures.Nodes.Add(Title));
				}
			}

			public void SetNode()
			{
				if (Visible)
				{
					TreeNode.Tag = this;
					TreeNode.Name = Name;
					TreeNode.Checked = Value;
					TreeNode.ForeColor = (Enable ? Color.Black : Color.Gray);
					if (TreeNode.Level < 1)
					{
						TreeNode.Expand();
					}
					else
					{
						TreeNode.Collapse();
					}
					SetParent(TreeNode, Value);
				}
			}

			public void SetInstallLevel(IntPtr m_dbHandle)
			{
				if (string.Compare(Name, "SISIDClassic") == 0 || string.Compare(Name, "eTPKCS15") == 0)
				{
					if (g_featureList["SISIDPrime"].Value)
					{
						SetFeatureInstallLevel(m_dbHandle, Name, installed, enable);
					}
					else
					{
						SetFeatureInstallLevel(m_dbHandle, Name, notInstalled, disable);
					}
				}
				else if (string.Compare(Name, "CoreFeature") == 0)
				{
					SetFeatureInstallLevel(m_dbHandle, Name, installed, enable);
				}
				else
				{
					SetFeatureInstallLevel(m_dbHandle, Name, Value ? installed : notInstalled, Enable ? enable : disable);
				}
			}

			private void SetFeatureInstallLevel(IntPtr m_dbHandle, string szFeature, int iLevel, int att)
			{
				string szError = "";
				IntPtr phRecord = IntPtr.Zero;
				IntPtr phView = IntPtr.Zero;
				try
				{
					if (szFeature != null && szFeature.IndexOf('\'') >= 0)
					{
						throw new myCustomException("Invalid feature name");
					}
					string szQuery = "UPDATE Feature SET Level='" + iLevel + "', Attributes='" + att + "' WHERE Feature='" + szFeature + "'";
					MsiError msiError = MsiInterop.MsiDatabaseOpenView(m_dbHandle, szQuery, out phView);
					if (msiError != 0)
					{
						szError = "MsiDatabaseOpenView failed with error " + msiError;
						throw new myCustomException(szError);
					}
					msiError = MsiInterop.MsiViewExecute(phView, IntPtr.Zero);
					if (msiError != 0)
					{
						szError = "MsiViewExecute failed with error " + msiError;
						throw new myCustomException(szError);
					}
					MsiInterop.MsiDatabaseCommit(m_dbHandle);
				}
				finally
				{
					MsiInterop.MsiCloseHandle(phRecord);
					MsiInterop.MsiViewClose(phView);
					MsiInterop.MsiCloseHandle(phView);
					phView = IntPtr.Zero;
					phRecord = IntPtr.Zero;
				}
			}
		}

		public static Dictionary<string, feature> g_featureList;

		private static TreeViewNoDoubleClick g_treeViewFeatures = null;

		public static string g_mode = "TypicalProfile";

		private int installLevel;

		private bool g_ignore;

		private IContainer components = null;

		private GroupBox gpFeaturesToInstall;

		private TreeViewNoDoubleClick treeViewFeatures;

		private GroupBox groupBoxDescription;

		private Label lblDescription;

		public Features()
		{
			InitializeComponent();
			g_treeViewFeatures = treeViewFeatures;
			g_featureList = new Dictionary<string, feature>();
			ResourceManager resourceManager = new ResourceManager("BrandingTool.Resources.Resource1", System.Reflection.Assembly.GetAssembly(typeof(Form1)));
		}

		public bool GetInstallLevel(IntPtr m_dbHandle)
		{
			string szError = "";
			string szQuery = "SELECT Property, Value FROM Property WHERE Property='INSTALLLEVEL'";
			MsiError msiError = MsiError.NoError;
			IntPtr phView = IntPtr.Zero;
			IntPtr phRecord = IntPtr.Zero;
			try
			{
				msiError = MsiInterop.MsiDatabaseOpenView(m_dbHandle, szQuery, out phView);
				if (msiError != 0)
				{
					szError = "MsiDatabaseOpenView failed with error" + msiError;
					throw new myCustomException(szError);
				}
				msiError = MsiInterop.MsiViewExecute(phView, IntPtr.Zero);
				if (msiError != 0)
				{
					szError = "MsiViewExecute failed with error " + msiError;
					throw new myCustomException(szError);
				}
				msiError = MsiInterop.MsiViewFetch(phView, ref phRecord);
				if (msiError != 0)
				{
					szError = "MsiViewFetch failed with error " + msiError;
					throw new myCustomException(szError);
				}
				installLevel = MsiInterop.MsiRecordGetInteger(phRecord, 2u);
				if (installLevel == int.MinValue)
				{
					szError = "MsiRecordGetInteger failed with error MSI_NULL_INTEGER";
					throw new myCustomException(szError);
				}
				return true;
			}
			catch (myCustomException)
			{
				return false;
			}
			finally
			{
				MsiInterop.MsiCloseHandle(phRecord);
				MsiInterop.MsiViewClose(phView);
				MsiInterop.MsiCloseHandle(phView);
				phView = IntPtr.Zero;
				phRecord = IntPtr.Zero;
			}
		}

		public feature GetFeaturesDataEx(IntPtr dbHandle, string featureName, feature parent = null, bool isVisble = true)
		{
			feature featuresData = GetFeaturesData(dbHandle, featureName);
			if (featuresData == null)
			{
				return null;
			}
			if (parent != null)
			{
				featuresData.m_ParentNode = parent.TreeNode;
			}
			featuresData.Visible = isVisble;
			featuresData.CreateNode();
			return featuresData;
		}

		public feature CreateFeatures(bool enable, bool value, bool visible, string name, string desc, string title, feature parent = null)
		{
			feature newFeature = new feature(enable, value, visible, name, desc, title, parent);
			if (parent != null)
			{
				newFeature.m_ParentNode = parent.TreeNode;
			}
			newFeature.CreateNode();
			return newFeature;
		}

		private feature GetFeaturesData(IntPtr dbHandle, string featureName)
		{
			int attributes = 0;
			int level = 0;
			uint pchDescriptionBuf = 255u;
			string pszDescriptionBuf = new string(' ', (int)pchDescriptionBuf);
			uint pchTitleBuf = 255u;
			string pszTitleBuf = new string(' ', (int)pchTitleBuf);
			string szError = "";
			IntPtr phView = IntPtr.Zero;
			IntPtr phRecord = IntPtr.Zero;
			if (featureName != null && featureName.IndexOf('\'') >= 0)
			{
				throw new myCustomException("Invalid feature name");
			}
			string szQuery = "SELECT Attributes, Level, Description, Title FROM Feature WHERE Feature ='" + featureName + "'";
			string toolPath = Form1.ReadToolPath();
			if (toolPath == "")
			{
				throw new myCustomException("Please Provide the path for Customization Tool through registry.");
			}
			MsiError msiError = MsiInterop.MsiDatabaseOpenView(dbHandle, szQuery, out phView);
			if (msiError != 0)
			{
				szError = "MsiDatabaseOpenView failed with error" + msiError;
				throw new myCustomException(szError);
			}
			msiError = MsiInterop.MsiViewExecute(phView, IntPtr.Zero);
			if (msiError != 0)
			{
				szError = "MsiViewExecute failed with error " + msiError;
				throw new myCustomException(szError);
			}
			msiError = MsiInterop.MsiViewFetch(phView, ref phRecord);
			switch (msiError)
			{
			case MsiError.NoError:
			case MsiError.NoMoreItems:
				if (msiError == MsiError.NoError)
				{
					attributes = MsiInterop.MsiRecordGetInteger(phRecord, 1u);
					if (attributes == int.MinValue)
					{
						szError = "MsiRecordGetInteger failed with error MSI_NULL_INTEGER";
						throw new myCustomException(szError);
					}
				}
				if (msiError == MsiError.NoError)
				{
					level = MsiInterop.MsiRecordGetInteger(phRecord, 2u);
					if (level == int.MinValue)
					{
						szError = "MsiRecordGetInteger failed with error MSI_NULL_INTEGER";
						throw new myCustomException(szError);
					}
				}
				if (msiError == MsiError.NoError)
				{
					msiError = MsiInterop.MsiRecordGetString(phRecord, 3u, pszDescriptionBuf, ref pchDescriptionBuf);
					if (msiError != 0)
					{
						szError = msiError.ToString();
						throw new myCustomException(szError);
					}
				}
				if (msiError == MsiError.NoError)
				{
					msiError = MsiInterop.MsiRecordGetString(phRecord, 4u, pszTitleBuf, ref pchTitleBuf);
					if (msiError != 0)
					{
						szError = msiError.ToString();
						throw new myCustomException(szError);
					}
				}
				feature result = null;
				if (msiError == MsiError.NoError)
				{
					result = new feature((attributes & 0x10) == 0, level <= installLevel, true, featureName, pszDescriptionBuf, pszTitleBuf);
				}
				MsiInterop.MsiCloseHandle(phRecord);
				MsiInterop.MsiViewClose(phView);
				MsiInterop.MsiCloseHandle(phView);
				return result;
			}
			szError = "MsiViewFetch failed with error " + msiError;
			throw new myCustomException(szError);
		}

		private void SetAllNodes(TreeNode node, bool value)
		{
			node.Checked = value;
			((feature)node.Tag).Value = value;
			TreeNode treeNode = node.FirstNode;
			do
			{
				((feature)treeNode.Tag).Value = value;
				treeNode.Checked = value;
				if (treeNode.GetNodeCount(includeSubTrees: false) > 0)
				{
					SetAllNodes(treeNode, value);
				}
				treeNode = treeNode.NextNode;
			}
			while (treeNode != null);
		}

		public void DeleteAll()
		{
			treeViewFeatures.Nodes.Clear();
			g_featureList.Clear();
		}

		public void CollapsUnselected()
		{
			foreach (KeyValuePair<string, feature> entry in g_featureList)
			{
				if (entry.Value.Visible)
				{
					if (entry.Value.Enable || entry.Value.Value)
					{
						g_featureList[entry.Value.Name].TreeNode.Expand();
					}
					else
					{
						g_featureList[entry.Value.Name].TreeNode.Collapse();
					}
				}
			}
		}

		public void UpdateValue(bool default_value = false)
		{
			g_ignore = true;
			foreach (KeyValuePair<string, feature> entry in g_featureList)
			{
				if (default_value)
				{
					entry.Value.SetDefault();
				}
				else
				{
					entry.Value.SetNode();
				}
			}
			g_ignore = false;
		}

		private void treeViewFeatures_AfterCheck(object sender, TreeViewEventArgs e)
		{
			if (g_ignore)
			{
				return;
			}
			g_featureList[e.Node.Name].Value = e.Node.Checked;
			if (e.Action != TreeViewAction.ByMouse && e.Action != TreeViewAction.ByKeyboard)
			{
				return;
			}
			if (e.Node.GetNodeCount(includeSubTrees: false) > 0)
			{
				SetAllNodes(e.Node, e.Node.Checked);
			}
			((feature)e.Node.Tag).SetParent(e.Node, e.Node.Checked);
			if (g_mode == "MinidriverProfile")
			{
				g_featureList["IDPVSlot"].Enable = false;
				if (((feature)e.Node.Tag).Name.Equals("IDPrime"))
				{
					if (g_featureList["IDPrime"].Value)
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						else
						{
							g_featureList["SACService"].Enable = false;
							g_featureList["Services"].Enable = false;
						}
						g_featureList["SACService"].Value = true;
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
					}
					else if (!g_featureList["SACService"].Value)
					{
						g_featureList["eTokenPKCS11"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SISIDPrime"))
				{
					if (g_featureList["SISIDPrime"].Value)
					{
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
					}
					else if (!g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["SACService"].Enable = true;
						g_featureList["Services"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("IDPrimePKCS11"))
				{
					if (g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						g_featureList["IDPrime"].Enable = false;
						g_featureList["TokenEngines"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["Services"].Enable = false;
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
					}
					else
					{
						g_featureList["IDPrime"].Enable = true;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACService"))
				{
					if (g_featureList["SACService"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
					}
					else if (!g_featureList["IDPrime"].Value && !g_featureList["SISIDPrime"].Value)
					{
						g_featureList["eTokenPKCS11"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("eTokenPKCS11"))
				{
					if (g_featureList["eTokenPKCS11"].Value)
					{
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = true;
						g_featureList["Services"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACMonitor"))
				{
					if (g_featureList["SACMonitor"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["Services"].Enable = false;
					}
					else
					{
						if (!g_featureList["SACTools"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACTools"))
				{
					if (g_featureList["SACTools"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["Services"].Enable = false;
					}
					else
					{
						if (!g_featureList["SACMonitor"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("Services"))
				{
					if (g_featureList["SACMonitor"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SACTools"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
					if (g_featureList["SACService"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
					}
					else if (!g_featureList["IDPrime"].Value && !g_featureList["SISIDPrime"].Value)
					{
						g_featureList["eTokenPKCS11"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("TokenEngines"))
				{
					if (g_featureList["IDPrime"].Value)
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						else
						{
							g_featureList["SACService"].Enable = false;
							g_featureList["Services"].Enable = false;
						}
						g_featureList["SACService"].Value = true;
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
					}
					if (g_featureList["SISIDPrime"].Value)
					{
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["SACService"].Enable = true;
						g_featureList["Services"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("Applications"))
				{
					if (g_featureList["SACTools"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["eTokenPKCS11"].Value = true;
						g_featureList["eTokenPKCS11"].Enable = false;
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						if (!g_featureList["SACMonitor"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
					}
				}
				UpdateValue();
			}
			else if (g_mode == "eTPKCS11Profile")
			{
				if (((feature)e.Node.Tag).Name.Equals("IDPrime"))
				{
					if (g_featureList["IDPrime"].Value)
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						else
						{
							g_featureList["SACService"].Enable = false;
							g_featureList["Services"].Enable = false;
						}
						g_featureList["SACService"].Value = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SISIDPrime"))
				{
					if (g_featureList["SISIDPrime"].Value)
					{
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else if (!g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["SACService"].Enable = true;
						g_featureList["Services"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("IDPrimePKCS11"))
				{
					if (g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						g_featureList["IDPrime"].Enable = false;
						g_featureList["TokenEngines"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["Services"].Enable = false;
					}
					else
					{
						g_featureList["IDPrime"].Enable = true;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACService"))
				{
					if (g_featureList["SACService"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACMonitor"))
				{
					if (g_featureList["SACMonitor"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SACTools"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("SACTools"))
				{
					if (g_featureList["SACTools"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SACMonitor"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("Services"))
				{
					if (g_featureList["SACMonitor"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SACTools"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
					}
					if (g_featureList["SACService"].Value)
					{
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("TokenEngines"))
				{
					if (g_featureList["IDPrime"].Value)
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						else
						{
							g_featureList["SACService"].Enable = false;
							g_featureList["Services"].Enable = false;
						}
						g_featureList["SACService"].Value = true;
					}
					if (g_featureList["SISIDPrime"].Value)
					{
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["SACTools"].Value && !g_featureList["IDPrimePKCS11"].Value)
					{
						g_featureList["SACService"].Enable = true;
						g_featureList["Services"].Enable = true;
					}
				}
				else if (((feature)e.Node.Tag).Name.Equals("Applications"))
				{
					if (g_featureList["SACTools"].Value)
					{
						g_featureList["UIDialogs"].Value = true;
						g_featureList["UIDialogs"].Enable = false;
						g_featureList["SACService"].Value = true;
						g_featureList["SACService"].Enable = false;
						g_featureList["IDPrime"].Value = true;
						if (!g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["IDPrime"].Enable = true;
						}
						g_featureList["Services"].Enable = false;
						if (g_featureList["IDPrime"].Enable && g_featureList["SISIDPrime"].Enable)
						{
							g_featureList["TokenEngines"].Enable = true;
						}
					}
					else
					{
						if (!g_featureList["SISIDPrime"].Value && !g_featureList["SACMonitor"].Value && !g_featureList["IDPrimePKCS11"].Value)
						{
							g_featureList["SACService"].Enable = true;
							g_featureList["Services"].Enable = true;
						}
						if (!g_featureList["SACMonitor"].Value)
						{
							g_featureList["UIDialogs"].Enable = true;
						}
					}
				}
				UpdateValue();
			}
			else if (g_mode == "TypicalProfile" && ((feature)e.Node.Tag).Name.Equals("SISIDPrime") && g_featureList["SISIDPrime"].Value)
			{
				g_featureList["SACService"].Value = true;
				g_featureList["eTokenPKCS11"].Value = true;
				g_featureList["IDPrime"].Value = true;
			}
			if (e.Node.Name == g_featureList["NorriTorMinidriver"].Name || e.Node.Name == g_featureList["IDPrimeMinidriver"].Name || e.Node.Name == g_featureList["eTokenMinidriver"].Name || e.Node.Name == g_featureList["SISMinidriver"].Name)
			{
				if (g_featureList["NorriTorMinidriver"].Value)
				{
					if (!g_featureList["IDClassicV3support"].Value)
					{
						SetMiniDriver();
					}
				}
				else if (!g_featureList["IDClassicV3support"].Value)
				{
					SetDefault();
				}
			}
			else
			{
				UpdateValue();
				CollapsUnselected();
			}
		}

		private void treeViewFeatures_AfterSelect(object sender, TreeViewEventArgs e)
		{
			if (!g_ignore && (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard))
			{
				lblDescription.Text = ((feature)e.Node.Tag).Desc;
			}
		}

		private void treeViewFeatures_BeforeCheck(object sender, TreeViewCancelEventArgs e)
		{
			if (g_ignore)
			{
				return;
			}
			if (e.Action == TreeViewAction.ByMouse || e.Action == TreeViewAction.ByKeyboard)
			{
				lblDescription.Text = ((feature)e.Node.Tag).Desc;
			}
			if (!((feature)e.Node.Tag).Enable)
			{
				e.Cancel = true;
			}
		}

		private void SetAntiKeyLogger()
		{
			g_featureList["AntiKeyLogger"].Value = true;
			UpdateValue();
		}

		public void SetDefault()
		{
			UpdateValue(default_value: true);
			g_featureList["Services"].Enable = true;
			g_featureList["SACService"].Enable = true;
			g_featureList["SACMonitor"].Enable = true;
			g_featureList["IDPrimePKCS11"].Value = true;
			g_featureList["TokenEngines"].Enable = true;
			g_featureList["IDPVSlot"].Value = false;
			UpdateValue();
			CollapsUnselected();
		}

		public void SetClassicClient()
		{
			g_featureList["TokenEngines"].Value = true;
			g_featureList["TokenEngines"].Enable = false;
			g_featureList["eTokenDevices"].Value = true;
			g_featureList["eTokenDevices"].Enable = false;
			g_featureList["eTokenJava"].Value = true;
			g_featureList["eTokenJava"].Enable = false;
			g_featureList["IDPrime"].Value = true;
			g_featureList["IDPrime"].Enable = false;
			g_featureList["SISIDPrime"].Value = false;
			g_featureList["SISIDPrime"].Enable = false;
			g_featureList["IDPVSlot"].Value = false;
			g_featureList["IDPVSlot"].Enable = false;
			g_featureList["CoreFeature"].Value = true;
			g_featureList["CoreFeature"].Enable = false;
			g_featureList["eTokenPKCS11"].Value = true;
			g_featureList["eTokenPKCS11"].Enable = false;
			g_featureList["IDPrimePKCS11"].Value = true;
			g_featureList["IDPrimePKCS11"].Enable = false;
			g_featureList["UIDialogs"].Value = true;
			g_featureList["UIDialogs"].Enable = false;
			g_featureList["CAPI"].Value = false;
			g_featureList["CAPI"].Enable = false;
			g_featureList["eTokenCAPI"].Value = false;
			g_featureList["eTokenCAPI"].Enable = false;
			g_featureList["IDPrimeCAPI"].Value = false;
			g_featureList["IDPrimeCAPI"].Enable = false;
			g_featureList["CNG"].Value = false;
			g_featureList["CNG"].Enable = false;
			g_featureList["KSP"].Value = false;
			g_featureList["KSP"].Enable = false;
			g_featureList["IDPrimeKSP"].Value = false;
			g_featureList["IDPrimeKSP"].Enable = false;
			g_featureList["NorriTorMinidriver"].Enable = true;
			g_featureList["IDPrimeMinidriver"].Value = true;
			g_featureList["IDPrimeMinidriver"].Enable = true;
			g_featureList["eTokenMinidriver"].Value = false;
			g_featureList["eTokenMinidriver"].Enable = false;
			g_featureList["SISMinidriver"].Value = false;
			g_featureList["SISMinidriver"].Enable = false;
			g_featureList["Applications"].Value = false;
			g_featureList["Applications"].Enable = true;
			g_featureList["SACTools"].Value = true;
			g_featureList["SACTools"].Enable = true;
			g_featureList["Services"].Value = true;
			g_featureList["Services"].Enable = true;
			g_featureList["SACService"].Value = true;
			g_featureList["SACService"].Enable = true;
			g_featureList["SACMonitor"].Value = true;
			g_featureList["SACMonitor"].Enable = true;
			g_featureList["IDClassicV3support"].Enable = false;
			g_featureList["IDClassicV3support"].Value = true;
			g_featureList["IDClassicV3CSP"].Value = false;
			g_featureList["IDClassicV3CSP"].Enable = true;
			g_featureList["IDClassicV3P11"].Value = true;
			g_featureList["IDClassicV3P11"].Enable = false;
			g_featureList["IDClassicV3MD"].Value = true;
			g_featureList["IDClassicV3MD"].Enable = false;
			if (System.IO.File.Exists(Form1.ReadToolPath() + "DefaultInstallers\\x32\\AntiKe~1.cab"))
			{
				g_featureList["AntiKeyLoggerMenu"].Value = false;
				g_featureList["AntiKeyLoggerMenu"].Enable = false;
				g_featureList["AntiKeyLogger"].Value = false;
				g_featureList["AntiKeyLogger"].Enable = false;
				g_featureList["AntiScreenCapture"].Value = false;
				g_featureList["AntiScreenCapture"].Enable = false;
			}
			UpdateValue();
			CollapsUnselected();
		}

		private void UnSetAntiKeyLogger()
		{
			g_featureList["AntiKeyLogger"].Value = false;
			g_featureList["AntiScreenCapture"].Value = false;
			UpdateValue();
		}

		public void MenuSeteTPKCS11Profile()
		{
			g_featureList["TokenEngines"].Value = true;
			g_featureList["TokenEngines"].Enable = true;
			g_featureList["eTokenDevices"].Value = true;
			g_featureList["eTokenDevices"].Enable = false;
			g_featureList["eTokenJava"].Value = true;
			g_featureList["eTokenJava"].Enable = false;
			g_featureList["IDPrime"].Value = true;
			g_featureList["IDPrime"].Enable = true;
			g_featureList["SISIDPrime"].Value = false;
			g_featureList["SISIDPrime"].Enable = true;
			g_featureList["IDPVSlot"].Value = false;
			g_featureList["IDPVSlot"].Enable = false;
			g_featureList["CoreFeature"].Value = false;
			g_featureList["CoreFeature"].Enable = false;
			g_featureList["eTokenPKCS11"].Value = true;
			g_featureList["eTokenPKCS11"].Enable = false;
			g_featureList["IDPrimePKCS11"].Value = false;
			g_featureList["IDPrimePKCS11"].Enable = true;
			g_featureList["UIDialogs"].Value = false;
			g_featureList["UIDialogs"].Enable = true;
			g_featureList["CAPI"].Value = false;
			g_featureList["CAPI"].Enable = false;
			g_featureList["eTokenCAPI"].Value = false;
			g_featureList["eTokenCAPI"].Enable = false;
			g_featureList["IDPrimeCAPI"].Value = false;
			g_featureList["IDPrimeCAPI"].Enable = false;
			g_featureList["CNG"].Value = false;
			g_featureList["CNG"].Enable = false;
			g_featureList["KSP"].Value = false;
			g_featureList["KSP"].Enable = false;
			g_featureList["IDPrimeKSP"].Value = false;
			g_featureList["IDPrimeKSP"].Enable = false;
			g_featureList["NorriTorMinidriver"].Value = false;
			g_featureList["NorriTorMinidriver"].Enable = false;
			g_featureList["IDPrimeMinidriver"].Value = false;
			g_featureList["IDPrimeMinidriver"].Enable = false;
			g_featureList["eTokenMinidriver"].Value = false;
			g_featureList["eTokenMinidriver"].Enable = false;
			g_featureList["SISMinidriver"].Value = false;
			g_featureList["SISMinidriver"].Enable = false;
			g_featureList["Applications"].Value = false;
			g_featureList["Applications"].Enable = true;
			g_featureList["SACTools"].Value = false;
			g_featureList["SACTools"].Enable = true;
			g_featureList["Services"].Value = false;
			g_featureList["Services"].Enable = true;
			g_featureList["SACService"].Value = true;
			g_featureList["SACService"].Enable = true;
			g_featureList["SACMonitor"].Value = false;
			g_featureList["SACMonitor"].Enable = true;
			g_featureList["IDClassicV3support"].Value = false;
			g_featureList["IDClassicV3support"].Enable = false;
			g_featureList["IDClassicV3CSP"].Value = false;
			g_featureList["IDClassicV3CSP"].Enable = false;
			g_featureList["IDClassicV3P11"].Value = false;
			g_featureList["IDClassicV3P11"].Enable = false;
			g_featureList["IDClassicV3MD"].Value = false;
			g_featureList["IDClassicV3MD"].Enable = false;
			if (System.IO.File.Exists(Form1.ReadToolPath() + "DefaultInstallers\\x32\\AntiKe~1.cab"))
			{
				g_featureList["AntiKeyLoggerMenu"].Value = false;
				g_featureList["AntiKeyLoggerMenu"].Enable = false;
				g_featureList["AntiKeyLogger"].Value = false;
				g_featureList["AntiKeyLogger"].Enable = false;
				g_featureList["AntiScreenCapture"].Value = false;
				g_featureList["AntiScreenCapture"].Enable = false;
			}
			UpdateValue();
			CollapsUnselected();
		}

		public void MenuSetMiniDriver()
		{
			g_featureList["TokenEngines"].Value = true;
			g_featureList["TokenEngines"].Enable = true;
			g_featureList["eTokenDevices"].Value = true;
			g_featureList["eTokenDevices"].Enable = false;
			g_featureList["eTokenJava"].Value = true;
			g_featureList["eTokenJava"].Enable = false;
			g_featureList["IDPrime"].Value = false;
			g_featureList["IDPrime"].Enable = true;
			g_featureList["SISIDPrime"].Value = false;
			g_featureList["SISIDPrime"].Enable = true;
			g_featureList["IDPVSlot"].Value = false;
			g_featureList["IDPVSlot"].Enable = false;
			g_featureList["CoreFeature"].Value = false;
			g_featureList["CoreFeature"].Enable = false;
			g_featureList["eTokenPKCS11"].Value = false;
			g_featureList["eTokenPKCS11"].Enable = true;
			g_featureList["IDPrimePKCS11"].Value = false;
			g_featureList["IDPrimePKCS11"].Enable = true;
			g_featureList["UIDialogs"].Value = false;
			g_featureList["UIDialogs"].Enable = true;
			g_featureList["CAPI"].Value = false;
			g_featureList["CAPI"].Enable = false;
			g_featureList["eTokenCAPI"].Value = false;
			g_featureList["eTokenCAPI"].Enable = false;
			g_featureList["IDPrimeCAPI"].Value = false;
			g_featureList["IDPrimeCAPI"].Enable = false;
			g_featureList["CNG"].Value = false;
			g_featureList["CNG"].Enable = false;
			g_featureList["KSP"].Value = false;
			g_featureList["KSP"].Enable = false;
			g_featureList["IDPrimeKSP"].Value = false;
			g_featureList["IDPrimeKSP"].Enable = false;
			g_featureList["NorriTorMinidriver"].Value = true;
			g_featureList["NorriTorMinidriver"].Enable = false;
			g_featureList["IDPrimeMinidriver"].Value = true;
			g_featureList["IDPrimeMinidriver"].Enable = false;
			g_featureList["eTokenMinidriver"].Value = false;
			g_featureList["eTokenMinidriver"].Enable = true;
			g_featureList["SISMinidriver"].Value = false;
			g_featureList["SISMinidriver"].Enable = true;
			g_featureList["Applications"].Value = false;
			g_featureList["Applications"].Enable = true;
			g_featureList["SACTools"].Value = false;
			g_featureList["SACTools"].Enable = true;
			g_featureList["Services"].Value = false;
			g_featureList["Services"].Enable = true;
			g_featureList["SACService"].Value = false;
			g_featureList["SACService"].Enable = true;
			g_featureList["SACMonitor"].Value = false;
			g_featureList["SACMonitor"].Enable = true;
			g_featureList["IDClassicV3support"].Value = false;
			g_featureList["IDClassicV3support"].Enable = false;
			g_featureList["IDClassicV3CSP"].Value = false;
			g_featureList["IDClassicV3CSP"].Enable = false;
			g_featureList["IDClassicV3P11"].Value = false;
			g_featureList["IDClassicV3P11"].Enable = false;
			g_featureList["IDClassicV3MD"].Value = false;
			g_featureList["IDClassicV3MD"].Enable = false;
			if (System.IO.File.Exists(Form1.ReadToolPath() + "DefaultInstallers\\x32\\AntiKe~1.cab"))
			{
				g_featureList["AntiKeyLoggerMenu"].Value = false;
				g_featureList["AntiKeyLoggerMenu"].Enable = false;
				g_featureList["AntiKeyLogger"].Value = false;
				g_featureList["AntiKeyLogger"].Enable = false;
				g_featureList["AntiScreenCapture"].Value = false;
				g_featureList["AntiScreenCapture"].Enable = false;
			}
			UpdateValue();
			CollapsUnselected();
			g_featureList["CoreFeature"].TreeNode.Expand();
		}

		private void SetMiniDriver()
		{
			g_featureList["IDPrimeCAPI"].Value = false;
			g_featureList["IDPrimeCAPI"].Enable = true;
			g_featureList["IDPrimeKSP"].Value = false;
			g_featureList["IDPrimeKSP"].Enable = true;
			g_featureList["eTokenCAPI"].Value = false;
			g_featureList["eTokenCAPI"].Enable = true;
			g_featureList["KSP"].Value = false;
			g_featureList["KSP"].Enable = true;
			g_featureList["IDPVSlot"].Value = false;
			g_featureList["IDPVSlot"].Enable = false;
			if (g_featureList["IDPrimeMinidriver"].Value)
			{
				g_featureList["IDPrimeCAPI"].Enable = false;
				g_featureList["IDPrimeKSP"].Enable = false;
			}
			if (g_featureList["eTokenMinidriver"].Value || g_mode == "MinidriverProfile")
			{
				g_featureList["eTokenCAPI"].Enable = false;
				g_featureList["KSP"].Enable = false;
			}
			g_featureList["CAPI"].Enable = false;
			g_featureList["CNG"].Enable = false;
			g_featureList["CAPI"].Value = (g_featureList["IDPrimeCAPI"].Value || g_featureList["eTokenCAPI"].Value);
			g_featureList["CNG"].Value = (g_featureList["IDPrimeKSP"].Value || g_featureList["KSP"].Value);
			UpdateValue();
			CollapsUnselected();
			if (g_mode == "TypicalProfile")
			{
				g_featureList["CAPI"].TreeNode.Expand();
				g_featureList["CNG"].TreeNode.Expand();
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		private void InitializeComponent()
		{
			this.gpFeaturesToInstall = new System.Windows.Forms.GroupBox();
			this.groupBoxDescription = new System.Windows.Forms.GroupBox();
			this.lblDescription = new System.Windows.Forms.Label();
			this.treeViewFeatures = new BrandingTool.Features.TreeViewNoDoubleClick();
			this.gpFeaturesToInstall.SuspendLayout();
			this.groupBoxDescription.SuspendLayout();
			base.SuspendLayout();
			this.gpFeaturesToInstall.Controls.Add(this.groupBoxDescription);
			this.gpFeaturesToInstall.Controls.Add(this.treeViewFeatures);
			this.gpFeaturesToInstall.Location = new System.Drawing.Point(5, 3);
			this.gpFeaturesToInstall.Name = "gpFeaturesToInstall";
			this.gpFeaturesToInstall.Size = new System.Drawing.Size(660, 450);
			this.gpFeaturesToInstall.TabIndex = 0;
			this.gpFeaturesToInstall.TabStop = false;
			this.gpFeaturesToInstall.Text = "Features to install";
			this.groupBoxDescription.Controls.Add(this.lblDescription);
			this.groupBoxDescription.Location = new System.Drawing.Point(300, 9);
			this.groupBoxDescription.Name = "groupBoxDescription";
			this.groupBoxDescription.Size = new System.Drawing.Size(352, 117);
			this.groupBoxDescription.TabIndex = 38;
			this.groupBoxDescription.TabStop = false;
			this.groupBoxDescription.Text = "Feature Description";
			this.lblDescription.Location = new System.Drawing.Point(6, 16);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new System.Drawing.Size(342, 100);
			this.lblDescription.TabIndex = 37;
			this.treeViewFeatures.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.treeViewFeatures.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.treeViewFeatures.CheckBoxes = true;
			this.treeViewFeatures.Location = new System.Drawing.Point(25, 19);
			this.treeViewFeatures.Name = "treeViewFeatures";
			this.treeViewFeatures.Size = new System.Drawing.Size(265, 420);
			this.treeViewFeatures.TabIndex = 36;
			this.treeViewFeatures.BeforeCheck += new System.Windows.Forms.TreeViewCancelEventHandler(treeViewFeatures_BeforeCheck);
			this.treeViewFeatures.AfterCheck += new System.Windows.Forms.TreeViewEventHandler(treeViewFeatures_AfterCheck);
			this.treeViewFeatures.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(treeViewFeatures_AfterSelect);
			base.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			base.Controls.Add(this.gpFeaturesToInstall);
			base.Name = "Features";
			base.Size = new System.Drawing.Size(670, 460);
			this.gpFeaturesToInstall.ResumeLayout(false);
			this.groupBoxDescription.ResumeLayout(false);
			base.ResumeLayout(false);
		}
    }
}
