/*
 * Reads Windows services, system drivers and the processes that host services through WMI queries,
 * and shows each set both as a tree and as a grid of every property of its WMI class. Services
 * load in the constructor, while drivers and processes load on demand when their tab or grid view
 * is first used, and Refresh reloads all three. Service and driver nodes carry Antecedent and
 * Dependent child nodes that hold a placeholder, so they show an expand sign. Tree_BeforeExpand
 * swaps that placeholder for related instances found through Win32_DependentService. Selecting a
 * node writes its properties as aligned text into Details, the View menu picks which of Details or
 * the three grids is visible, and the grid context menu exports rows to the clipboard, delimited
 * text or an .xls sheet.
 */
using System;
using System.Data;
using System.Management;
using System.IO;
using System.Windows.Forms;
using System.Text;
using System.Collections;

namespace ServiceDependencyViewer
{
	public class Viewer : System.Windows.Forms.Form
	{
		/// <summary>
		/// Holds the last Win32_Service query result, written by PopulateTree through its ref
		/// parameter. PopulateProcessTree walks it, so services must be loaded before processes.
		/// </summary>
		private ManagementObjectCollection Services;
		/// <summary>
		/// Holds the last Win32_SystemDriver query result, written by PopulateTree like Services.
		/// </summary>
		private ManagementObjectCollection Drivers;
		private BindingSource ServiceBinder = new BindingSource();
		/// <summary>
		/// Its columns are created once from the WMI class schema on first load; later loads only
		/// clear and refill the rows.
		/// </summary>
		private DataTable ServiceTable = new DataTable();
		/// <summary>
		/// Holds one Win32_Process object per distinct host process id, filled by
		/// PopulateProcessTree and copied into ProcessTable by PopulateTable.
		/// </summary>
		private ArrayList Processes = new ArrayList();
		private BindingSource ProcessBinder = new BindingSource();
		private DataTable ProcessTable = new DataTable();
		private BindingSource DriverBinder = new BindingSource();
		private DataTable DriverTable = new DataTable();

		/// <summary>
		/// Only services are queried here; the process and driver views fill in later from their
		/// tab, menu or expand handlers.
		/// </summary>
		public Viewer()
		{
			InitializeComponent();
			GetServiceData();
		}

		/// <summary>
		/// The order matters: GetProcessData reads the Services collection that GetServiceData has
		/// just replaced. Details is cleared because its text came from the objects being replaced.
		/// </summary>
		private void GetData()
		{
			Details.Clear();
			GetServiceData();
			GetProcessData();
			GetDriverData();
		}

		private void GetServiceData()
		{
			ServiceTree.Sorted = true;
			PopulateTree(ServiceTree, ref Services, "Select * From Win32_Service");
			ServiceTable.Rows.Clear();
			ServiceBinder.ResetBindings(false);
			// Columns are added only while the table has none, so a refresh does not add the same
			// column names again, which DataTable would reject.
			if (ServiceTable.Columns.Count == 0)
			{
				AddTableColumns("Win32_Service", ServiceTable);
			}
			PopulateTable(ServiceTable, Services);
			ServiceBinder.DataSource = ServiceTable;
			ServiceGrid.DataSource = ServiceBinder;
		}

		private void GetProcessData()
		{
			ProcessTree.Sorted = true;
			// Without this clear, each refresh would append a second copy of every process row.
			Processes.Clear();
			PopulateProcessTree();
			ProcessTable.Rows.Clear();
			ProcessBinder.ResetBindings(false);
			if (ProcessTable.Columns.Count == 0)
			{
				AddTableColumns("Win32_Process", ProcessTable);
			}
			PopulateTable(ProcessTable, Processes);
			ProcessBinder.DataSource = ProcessTable;
			ProcessGrid.DataSource = ProcessBinder;
		}

		private void GetDriverData()
		{
			DriverTree.Sorted = true;
			PopulateTree(DriverTree, ref Drivers, "Select * From Win32_SystemDriver");
			DriverTable.Rows.Clear();
			DriverBinder.ResetBindings(false);
			if (DriverTable.Columns.Count == 0)
			{
				AddTableColumns("Win32_SystemDriver", DriverTable);
			}
			PopulateTable(DriverTable, Drivers);
			DriverBinder.DataSource = DriverTable;
			DriverGrid.DataSource = DriverBinder;
		}

		/// <summary>
		/// Reads the class definition rather than an instance, adding one column per property name.
		/// Columns added by name alone are string typed, which matches the strings PopulateTable
		/// stores.
		/// </summary>
		private void AddTableColumns(string className, DataTable Table)
		{
			ManagementClass instance = new ManagementClass(className);
			foreach (PropertyData property in instance.Properties)
			{
				Table.Columns.Add(property.Name);
			}
		}

		/// <summary>
		/// Groups running services under their host process. For example, two services that both
		/// report ProcessId 1234 produce a single node named "1234" with two service children.
		/// Services whose ProcessId is "0" are left out.
		/// </summary>
		private void PopulateProcessTree()
		{
			ProcessTree.Nodes.Clear();
			foreach (ManagementObject service in Services)
			{
				// Get refreshes the instance from WMI, so the ProcessId read next reflects the
				// current state rather than the state at query time.
				service.Get();
				if (service["ProcessId"].ToString() != "0")
				{
					// Win32_Process is keyed by Handle, which holds the process id as a string, so
					// the id from the service builds the object path directly.
					ManagementObject process = new ManagementObject("Win32_Process.Handle='" + service["ProcessId"].ToString() + "'");
					// Process nodes are named by their Handle, which equals this ProcessId, so the
					// second service of a process finds the node made for the first.
					if (!ProcessTree.Nodes.ContainsKey(service["ProcessId"].ToString()))
					{
						Processes.Add(process);
						TreeNode ProcessNode = new TreeNode();
						ProcessNode.Name = process["Handle"].ToString();
						ProcessNode.Text = process["Name"].ToString();
						ProcessNode.Tag = process;
						ProcessNode.ImageIndex = 1;

						TreeNode ServiceNode = new TreeNode();
						ServiceNode.Name = service["Name"].ToString();
						ServiceNode.Text = service["DisplayName"].ToString();
						ServiceNode.ImageIndex = 0;

						ProcessNode.Nodes.Add(ServiceNode);
						ProcessTree.Nodes.Add(ProcessNode);
					}
					else
					{
						TreeNode ServiceNode = new TreeNode();
						ServiceNode.Name = service["Name"].ToString();
						ServiceNode.Text = service["DisplayName"].ToString();
						ServiceNode.ImageIndex = 0;
						// The existing process node is found by its key, and the service is
						// appended beside the ones already there.
						ProcessTree.Nodes[service["ProcessId"].ToString()].Nodes.Add(ServiceNode);
					}
				}
			}
		}

		/// <summary>
		/// Runs the query and hands the collection back through the ref parameter, so the caller's
		/// field keeps it for later use. Nodes are keyed by the instance Name, and a repeated Name
		/// is skipped.
		/// </summary>
		private void PopulateTree(TreeView tree, ref ManagementObjectCollection instances, string query)
		{
			tree.Nodes.Clear();

            // Get the instances returned by the query
            ManagementObjectSearcher Searcher = new ManagementObjectSearcher();
            Searcher.Query.QueryString = query;
            instances = Searcher.Get();

            foreach (ManagementObject instance in instances)
			{
				if (!tree.Nodes.ContainsKey(instance["Name"].ToString()))
				{
					TreeNode ServiceNode = new TreeNode();
					ServiceNode.Name = instance["Name"].ToString();
					ServiceNode.Text = instance["DisplayName"].ToString();
					// The WMI object is stored on the top-level node; ShowDetails and
					// Tree_BeforeExpand find it again by looking up this node's Name.
					ServiceNode.Tag = instance;

					TreeNode AntecedentNode = new TreeNode();
					AntecedentNode.Name = "Antecedent";
					AntecedentNode.Text = "Antecedent";
					AntecedentNode.ImageIndex = 4;
					// The placeholder child only makes the node expandable. Tree_BeforeExpand
					// removes it and queries the real entries on first expand.
					AntecedentNode.Nodes.Add("Dummy", "Dummy");

					TreeNode DependentNode = new TreeNode();
					DependentNode.Name = "Dependent";
					DependentNode.Text = "Dependent";
					DependentNode.ImageIndex = 3;
					DependentNode.Nodes.Add("Dummy", "Dummy");

					ServiceNode.Nodes.Add(AntecedentNode);
					ServiceNode.Nodes.Add(DependentNode);
					tree.Nodes.Add(ServiceNode);
				}
			}
		}

		/// <summary>
		/// Adds one row per instance, reading each property by column name; this works because the
		/// columns come from the same class schema. A null value is stored as the text
		/// "&lt;Null&gt;", and every value is stored as a string.
		/// </summary>
		private void PopulateTable(DataTable table, ICollection instances)
		{
			foreach (ManagementObject instance in instances)
			{
				DataRow row = table.NewRow();
				foreach (DataColumn column in table.Columns)
				{
					if (instance[column.ColumnName] != null)
					{
						row[column.ColumnName] = instance[column.ColumnName].ToString();
					}
					else
					{
						row[column.ColumnName] = "<Null>";
					}
				}
				table.Rows.Add(row);
			}
		}

		/// <summary>
		/// The fifth argument of GetRelated is the role the returned objects play, so asking for
		/// "Dependent" returns the services and drivers that depend on this instance. Each new node
		/// is tagged "Dependent" so that expanding it later continues in the same direction. Each
		/// also gets a placeholder child so it can be expanded.
		/// </summary>
		private void AddDependent(ManagementObject service, TreeNode node)
		{
            // Get the Dependent Services.
            ManagementObjectCollection Dependents = service.GetRelated(string.Empty, "Win32_DependentService", string.Empty, string.Empty, "Dependent", string.Empty, false, null);

			foreach (ManagementObject dependent in Dependents)
			{
				TreeNode DependentNode = new TreeNode();
				DependentNode.Name = dependent["Name"].ToString();
				DependentNode.Text = dependent["DisplayName"].ToString();
				DependentNode.Tag = "Dependent";

				DependentNode.Nodes.Add("Dummy", "Dummy");

				// Image 0 marks a service and image 2 marks a driver; any other class keeps the
				// tree's default image.
				if (dependent.ClassPath.ClassName == "Win32_Service")
				{
					DependentNode.ImageIndex = 0;
				}
				else if (dependent.ClassPath.ClassName == "Win32_SystemDriver")
				{
					DependentNode.ImageIndex = 2;
				}

				node.Nodes.Add(DependentNode);
			}
		}

		/// <summary>
		/// Mirrors AddDependent with the role "Antecedent", which lists the instances this one
		/// depends on. The nodes are tagged "Antecedent" so further expansion keeps walking the
		/// same way.
		/// </summary>
		private void AddAntecedent(ManagementObject service, TreeNode node)
		{
            // Get the Antecedent Services.
            ManagementObjectCollection Antecedents = service.GetRelated(string.Empty, "Win32_DependentService", string.Empty, string.Empty, "Antecedent", string.Empty, false, null);

			foreach (ManagementObject antecedent in Antecedents)
			{
				TreeNode AntecedentNode = new TreeNode();
				AntecedentNode.Name = antecedent["Name"].ToString();
				AntecedentNode.Text = antecedent["DisplayName"].ToString();
				AntecedentNode.Tag = "Antecedent";

				AntecedentNode.Nodes.Add("Dummy", "Dummy");

				node.Nodes.Add(AntecedentNode);

				if (antecedent.ClassPath.ClassName == "Win32_Service")
				{
					AntecedentNode.ImageIndex = 0;
				}
				else if (antecedent.ClassPath.ClassName == "Win32_SystemDriver")
				{
					AntecedentNode.ImageIndex = 2;
				}
			}
		}

		/// <summary>
		/// Grouping nodes have no object of their own and leave Details empty. Any other node is
		/// resolved by its Name among the top-level nodes of the service tree, then the driver
		/// tree, then the process tree. So a nested dependency node shows the properties of the
		/// top-level instance with the same name.
		/// </summary>
		private void ShowDetails(TreeNode node)
		{
			Details.Clear();
			if (node.Name != "Antecedent" && node.Name != "Dependent")
			{
				ManagementObject instance;
				if (ServiceTree.Nodes.ContainsKey(node.Name))
				{
					instance = ServiceTree.Nodes[node.Name].Tag as ManagementObject;
				}
				else if (DriverTree.Nodes.ContainsKey(node.Name))
				{
					instance = DriverTree.Nodes[node.Name].Tag as ManagementObject;
				}
				else
				{
					instance = ProcessTree.Nodes[node.Name].Tag as ManagementObject;
				}
				Details.Text = GetWMIObjectProperties(instance.Properties);
			}
		}

		/// <summary>
		/// Pads each property name to 30 characters so the values line up in the fixed-width
		/// Details font. For example, "Name" (4 characters) gets 26 spaces, then " : " and the
		/// value. A null value prints as "&lt;Null&gt;".
		/// </summary>
		private string GetWMIObjectProperties(PropertyDataCollection properties)
		{
			StringBuilder output = new StringBuilder();
			foreach (PropertyData property in properties)
			{
				output.Append("  ");
				output.Append(property.Name);
				output.Append(new String(' ', 30 - property.Name.Length));
				output.Append(" : ");
				if (property.Value != null)
				{
					output.Append(property.Value.ToString());
				}
				else
				{
					output.Append("<Null>");
				}
				output.Append(Environment.NewLine);
			}
			return output.ToString();
		}

		/// <summary>
		/// Drivers are loaded first when missing, because the lookup for nested nodes below falls
		/// back to DriverTree.
		/// </summary>
		private void Tree_BeforeExpand(System.Object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			if (DriverTree.Nodes.Count == 0)
			{
				GetDriverData();
			}

			// Removing the placeholder first leaves the node with no children, which is what the
			// Count checks below treat as not yet loaded.
			if (e.Node.Nodes.ContainsKey("Dummy"))
			{
				e.Node.Nodes["Dummy"].Remove();
			}

			switch (e.Node.Name)
			{
				case "Dependent":
					// A grouping node is queried only on its first expand; after that its children
					// remain, and later expands reuse them.
					if (e.Node.Nodes.Count == 0)
					{
						AddDependent(e.Node.Parent.Tag as ManagementObject, e.Node);
					}

					return;
				case "Antecedent":
					if (e.Node.Nodes.Count == 0)
					{
						AddAntecedent(e.Node.Parent.Tag as ManagementObject, e.Node);
					}

					return;
			}

			// Level 0 is an instance and level 1 is a grouping node, so this handles dependency
			// entries nested deeper. The object is taken from the top-level service or driver node
			// of the same name, and the node's Tag string decides the direction. For example,
			// expanding a level-2 node tagged "Dependent" lists what depends on that instance.
			if (e.Node.Level > 1 && e.Node.Nodes.Count == 0)
			{
				ManagementObject service;
				if (ServiceTree.Nodes.ContainsKey(e.Node.Name))
				{
					service = ServiceTree.Nodes[e.Node.Name].Tag as ManagementObject;
				}
				else
				{
					service = DriverTree.Nodes[e.Node.Name].Tag as ManagementObject;
				}
				if ((e.Node.Tag as string) == "Antecedent")
				{
					AddAntecedent(service, e.Node);
				}
				else if ((e.Node.Tag as string) == "Dependent")
				{
					AddDependent(service, e.Node);
				}
			}
		}

		private void ServiceTree_NodeMouseClick(object sender, System.Windows.Forms.TreeNodeMouseClickEventArgs e)
		{
		}

		private void ServiceTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowDetails(e.Node);
		}

		private void DriverTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowDetails(e.Node);
		}

		/// <summary>
		/// The trees use image 5 for selected nodes; copying ImageIndex keeps each node's own icon
		/// while it is selected.
		/// </summary>
		private void Tree_BeforeSelect(System.Object sender, System.Windows.Forms.TreeViewCancelEventArgs e)
		{
			e.Node.SelectedImageIndex = e.Node.ImageIndex;
		}

		private void ProcessTree_AfterSelect(object sender, System.Windows.Forms.TreeViewEventArgs e)
		{
			ShowDetails(e.Node);
		}

		private void Menu_Exit_Click(System.Object sender, System.EventArgs e)
		{
			Close();
		}

		/// <summary>
		/// Each View click handler checks exactly one of the four items. The CheckedChanged
		/// handlers then switch which panel is visible.
		/// </summary>
		private void Menu_Details_Click(object sender, System.EventArgs e)
		{
			Menu_Details.Checked = true;
			Menu_ServicePropertyGrid.Checked = false;
			Menu_ProcessPropertyGrid.Checked = false;
			Menu_DriverPropertyGrid.Checked = false;
		}

		private void Menu_ServicePropertyGrid_Click(object sender, System.EventArgs e)
		{
			Menu_Details.Checked = false;
			Menu_ServicePropertyGrid.Checked = true;
			Menu_ProcessPropertyGrid.Checked = false;
			Menu_DriverPropertyGrid.Checked = false;
		}

		private void Menu_ProcessPropertyGrid_Click(object sender, System.EventArgs e)
		{
			Menu_Details.Checked = false;
			Menu_ServicePropertyGrid.Checked = false;
			Menu_ProcessPropertyGrid.Checked = true;
			Menu_DriverPropertyGrid.Checked = false;
		}

		private void Menu_DriverPropertyGrid_Click(object sender, System.EventArgs e)
		{
			Menu_Details.Checked = false;
			Menu_ServicePropertyGrid.Checked = false;
			Menu_ProcessPropertyGrid.Checked = false;
			Menu_DriverPropertyGrid.Checked = true;
		}

		/// <summary>
		/// CheckedChanged also fires on the item being unchecked, so only the item that became
		/// checked changes visibility.
		/// </summary>
		private void Menu_Details_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Menu_Details.Checked)
			{
				Details.Visible = true;
				ServiceGrid.Visible = false;
				ProcessGrid.Visible = false;
				DriverGrid.Visible = false;
			}
		}

		private void Menu_ServicePropertyGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (Menu_ServicePropertyGrid.Checked)
			{
				ServiceGrid.Visible = true;
				Details.Visible = false;
				ProcessGrid.Visible = false;
				DriverGrid.Visible = false;
			}
		}

		/// <summary>
		/// Loads process data the first time it is needed, so the grid has rows when shown.
		/// </summary>
		private void Menu_ProcessPropertyGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (ProcessTree.Nodes.Count == 0)
			{
				GetProcessData();
			}
			if (Menu_ProcessPropertyGrid.Checked)
			{
				ServiceGrid.Visible = false;
				Details.Visible = false;
				ProcessGrid.Visible = true;
				DriverGrid.Visible = false;
			}
		}

		private void Menu_DriverPropertyGrid_CheckedChanged(object sender, System.EventArgs e)
		{
			if (DriverTree.Nodes.Count == 0)
			{
				GetDriverData();
			}
			if (Menu_DriverPropertyGrid.Checked)
			{
				ServiceGrid.Visible = false;
				Details.Visible = false;
				ProcessGrid.Visible = false;
				DriverGrid.Visible = true;
			}
		}

		private void Menu_Refresh_Click(object sender, System.EventArgs e)
		{
			GetData();
		}

		private void Menu_About_Click(System.Object sender, System.EventArgs e)
		{
			About AboutBox = new About();
			AboutBox.ShowDialog();
		}

		/// <summary>
		/// The RichTextBox holds line breaks as "\n"; replacing them gives the platform line ending
		/// expected by other applications.
		/// </summary>
		private void copySelectedTextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Details.SelectedText.Length > 0)
			{
				Clipboard.SetText(Details.SelectedText.Replace("\n", Environment.NewLine));
			}
		}

		private void copyAllToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Details.Text.Length > 0)
			{
				Clipboard.SetText(Details.Text.Replace("\n", Environment.NewLine));
			}
		}

		/// <summary>
		/// All three grids share GridMenu, and SourceControl tells which grid the menu was opened
		/// on.
		/// </summary>
		private void copySelectedToolStripMenuItem_Click(object sender, EventArgs e)
		{
			CopyRows((GridMenu.SourceControl as DataGridView).SelectedRows);
		}

		private void copyAllToolStripMenuItem1_Click(object sender, EventArgs e)
		{
			CopyRows((GridMenu.SourceControl as DataGridView).Rows);
		}

		/// <summary>
		/// Puts the rows of the grid the menu was opened on to the clipboard, tab-separated as for
		/// a .tsv file.
		/// </summary>
		private void CopyRows(IEnumerable rows)
		{
			StringBuilder Output = new StringBuilder();
			foreach (DataGridViewRow row in rows)
			{
				// IsNewRow marks the empty row a grid shows for adding entries; it has no data to
				// copy.
				if (!row.IsNewRow)
				{
					Output.Append(GetDelimitedLine(row, "\t"));
				}
			}
			if (Output.Length > 0)
			{
				Clipboard.SetText(Output.ToString());
			}
		}

		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDialog.DefaultExt = "txt";
			if (SaveDialog.ShowDialog() == DialogResult.OK)
			{
				// The StreamWriter creates the file or overwrites an existing one.
				StreamWriter writer = new StreamWriter(SaveDialog.FileName);
				writer.Write(Details.Text.Replace("\n", Environment.NewLine));
				writer.Close();
			}
		}

		/// <summary>
		/// Sets the check mark from the current WordWrap state each time the menu opens, so it
		/// always reflects the box.
		/// </summary>
		private void DetailsMenu_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			if (Details.WordWrap)
			{
				wrapTextToolStripMenuItem.Checked = true;
			}
			else
			{
				wrapTextToolStripMenuItem.Checked = false;
			}
		}

		private void wrapTextToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (Details.WordWrap)
			{
				Details.WordWrap = false;
			}
			else
			{
				Details.WordWrap = true;
			}
		}

		private void csvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The extension is set before SaveAsTxt shows the dialog, so it applies to names typed
			// without one.
			SaveDialog.DefaultExt = "csv";
			SaveAsTxt(",");
		}

		private void tsvToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDialog.DefaultExt = "tsv";
			SaveAsTxt("\t");
		}

		private void xlsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveDialog.DefaultExt = "xls";
			if (SaveDialog.ShowDialog() == DialogResult.OK)
			{
				// An existing file is removed so SaveAsXls starts from a new workbook. The visible
				// grid is saved, and when neither the service nor the process grid is shown, the
				// driver grid is used.
				if (File.Exists(SaveDialog.FileName))
				{
					File.Delete(SaveDialog.FileName);
				}
				if (ServiceGrid.Visible)
				{
					SaveAsXls(ServiceGrid, SaveDialog.FileName);
				}
				else if (ProcessGrid.Visible)
				{
					SaveAsXls(ProcessGrid, SaveDialog.FileName);
				}
				else
				{
					SaveAsXls(DriverGrid, SaveDialog.FileName);
				}
			}
		}

		/// <summary>
		/// Doubles each quote and wraps the field in quotes, so separators and quotes inside a
		/// value stay within one field. For example, a"b becomes "a""b".
		/// </summary>
		private string EscapeField(string field, string separator)
		{
			string result = "";

			if (field.Contains("\""))
			{
				result = field.Replace("\"", "\"\"");
			}
			else
			{
				result = field;
			}

			return "\"" + result + "\"";
		}

		/// <summary>
		/// Appends every cell by column name, each followed by the separator, then drops the last
		/// character, the trailing single-character separator. For example, cells x and y with ","
		/// give "x","y" and a newline.
		/// </summary>
		private string GetDelimitedLine(DataGridViewRow row, string separator)
		{
			StringBuilder Line = new StringBuilder();
			foreach (DataGridViewColumn column in row.DataGridView.Columns)
			{
				Line.Append(EscapeField(row.Cells[column.Name].Value.ToString(), separator));
				Line.Append(separator);
			}
			Line.Remove(Line.Length - 1, 1);
			Line.Append(Environment.NewLine);
			return Line.ToString();
		}

		/// <summary>
		/// Exports only the selected rows when any are selected, otherwise every data row.
		/// </summary>
		private string GetDelimitedText(DataGridView grid, string separator)
		{
			StringBuilder Output = new StringBuilder();
			if (grid.SelectedRows.Count > 0)
			{
				foreach (DataGridViewRow row in grid.SelectedRows)
				{
					if (!row.IsNewRow)
					{
						Output.Append(GetDelimitedLine(row, separator));
					}
				}
			}
			else
			{
				foreach (DataGridViewRow row in grid.Rows)
				{
					if (!row.IsNewRow)
					{
						Output.Append(GetDelimitedLine(row, separator));
					}
				}
			}
			return Output.ToString();
		}

		/// <summary>
		/// Writes the visible grid's rows in the same order of precedence as the .xls export:
		/// service, then process, then driver.
		/// </summary>
		private void SaveAsTxt(string separator)
		{
			if (SaveDialog.ShowDialog() == DialogResult.OK)
			{
				StreamWriter writer = new StreamWriter(SaveDialog.FileName);
				if (ServiceGrid.Visible)
				{
					writer.Write(GetDelimitedText(ServiceGrid, separator));
				}
				else if (ProcessGrid.Visible)
				{
					writer.Write(GetDelimitedText(ProcessGrid, separator));
				}
				else
				{
					writer.Write(GetDelimitedText(DriverGrid, separator));
				}
				writer.Close();
			}
		}

		/// <summary>
		/// Opens the file through the Jet OLE DB provider as an Excel 8.0 workbook; HDR=Yes makes
		/// the first sheet row hold the column names. It creates a sheet table with one text column
		/// per grid column, then inserts rows one by one. The same command is reused with new text
		/// and parameters for each row, and only selected rows are written when any are selected.
		/// </summary>
		private void SaveAsXls(DataGridView grid, string fileName)
		{
			System.Data.OleDb.OleDbConnection databaseConnection = new System.Data.OleDb.OleDbConnection("Provider=Microsoft.Jet.OLEDB.4.0;" + "Data Source=" + fileName + ";" + "Extended Properties=\"Excel 8.0;" + "HDR=Yes;\";");
			System.Data.OleDb.OleDbCommand databaseCmd = new System.Data.OleDb.OleDbCommand("CREATE TABLE [Sheet1] (" + GetExcelTableColumnNames(grid.Columns) + ")");
			databaseConnection.Open();
			try
			{
				databaseCmd.Connection = databaseConnection;
				databaseCmd.ExecuteNonQuery();
				if (grid.SelectedRows.Count == 0)
				{
					foreach (DataGridViewRow row in grid.Rows)
					{
						if (!row.IsNewRow)
						{
							databaseCmd.CommandText = GetInsertCommandString(row);
							AddInsertParameters(databaseCmd, row);
							databaseCmd.ExecuteNonQuery();
						}
					}
				}
				else
				{
					foreach (DataGridViewRow row in grid.SelectedRows)
					{
						if (!row.IsNewRow)
						{
							databaseCmd.CommandText = GetInsertCommandString(row);
							AddInsertParameters(databaseCmd, row);
							databaseCmd.ExecuteNonQuery();
						}
					}
				}
			}
			finally
			{
				// Releases the command and the workbook file, also when a statement fails.
				databaseCmd.Dispose();
				databaseConnection.Close();
			}
		}

		/// <summary>
		/// OLE DB binds parameters by position through "?" marks. For columns A and B, this builds
		/// "Insert Into [Sheet1] (A,B) values (?,?)".
		/// </summary>
		private string GetInsertCommandString(DataGridViewRow row)
		{
			StringBuilder Names = new StringBuilder();
			StringBuilder Values = new StringBuilder();
			Names.Append("(");
			Values.Append("(");
			foreach (DataGridViewCell cell in row.Cells)
			{
				Names.Append(cell.OwningColumn.Name);
				Names.Append(",");
				Values.Append("?,");
			}
			Names.Remove(Names.Length - 1, 1);
			Values.Remove(Values.Length - 1, 1);
			Names.Append(")");
			Values.Append(")");
			return "Insert Into [Sheet1] " + Names + " values " + Values;
		}

		private void AddInsertParameters(System.Data.OleDb.OleDbCommand command, DataGridViewRow row)
		{
			// The command is reused for every row, so the previous row's values must go first.
			// They are then added in the same cell order as the placeholders.
			command.Parameters.Clear();
			foreach (DataGridViewCell cell in row.Cells)
			{
				// Convert.ToString turns a null cell into an empty string instead of throwing.
				command.Parameters.AddWithValue(cell.OwningColumn.Name, Convert.ToString(cell.Value));
			}
		}

		/// <summary>
		/// Declares every column as text, which matches the string values inserted later. For
		/// columns A and B, the result is "A text,B text".
		/// </summary>
		private string GetExcelTableColumnNames(DataGridViewColumnCollection columns)
		{
			StringBuilder Names = new StringBuilder();
			foreach (DataGridViewColumn column in columns)
			{
				Names.Append(column.Name);
				Names.Append(" text,");
			}
			Names.Remove(Names.Length - 1, 1);
			return Names.ToString();
		}

		/// <summary>
		/// Loads processes on the first visit to the tab; a non-empty tree means they are already
		/// loaded.
		/// </summary>
		private void ProcessTab_Enter(object sender, System.EventArgs e)
		{
			if (ProcessTree.Nodes.Count == 0)
			{
				GetProcessData();
			}
		}

		private void DriverTab_Enter(object sender, System.EventArgs e)
		{
			if (DriverTree.Nodes.Count == 0)
			{
				GetDriverData();
			}
		}

		#region " Windows Form Designer generated code "

        //Form overrides dispose to clean up the component list.
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip Menu;
        private System.Windows.Forms.ToolStripMenuItem Menu_File;
		private System.Windows.Forms.ToolStripMenuItem Menu_Edit;
        private System.Windows.Forms.ToolStripMenuItem Menu_Help;
        private System.Windows.Forms.SplitContainer Split;
		private System.Windows.Forms.TreeView ServiceTree;
        private System.Windows.Forms.RichTextBox Details;
        private System.Windows.Forms.ImageList Images;
		private System.Windows.Forms.DataGridView ServiceGrid;
		private System.Windows.Forms.ToolStripMenuItem Menu_Copy;
		private System.Windows.Forms.ToolStripMenuItem Menu_View;
		private System.Windows.Forms.ToolStripMenuItem Menu_ServicePropertyGrid;
		private System.Windows.Forms.ToolStripMenuItem Menu_About;
		private System.Windows.Forms.ToolStripMenuItem Menu_SaveAs;
		private System.Windows.Forms.ToolStripMenuItem Menu_Exit;
		private System.Windows.Forms.ToolStripMenuItem Menu_Details;
		private System.Windows.Forms.TreeView ProcessTree;
		private System.Windows.Forms.TabControl TabControl;
		private System.Windows.Forms.TabPage ServicesTab;
		private System.Windows.Forms.TabPage ProcessTab;
		private System.Windows.Forms.ToolStripMenuItem Menu_ProcessPropertyGrid;
		private System.Windows.Forms.DataGridView ProcessGrid;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripMenuItem Menu_Refresh;
		private System.Windows.Forms.ContextMenuStrip DetailsMenu;
		private System.Windows.Forms.ToolStripMenuItem copySelectedTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
		private System.Windows.Forms.SaveFileDialog SaveDialog;
		private System.Windows.Forms.ContextMenuStrip GridMenu;
		private System.Windows.Forms.ToolStripMenuItem copySelectedToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem copyAllToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem csvToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsvToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem xlsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem wrapTextToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.TabPage DriverTab;
		private System.Windows.Forms.TreeView DriverTree;
		private System.Windows.Forms.DataGridView DriverGrid;
		private System.Windows.Forms.ToolStripMenuItem Menu_DriverPropertyGrid;

        /// <summary>
        /// Builds the designer layout and connects the tree, menu and grid events to the handlers
        /// above. All three grids start hidden, so Details is the first visible view, matching the
        /// checked Details menu item.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Viewer));
            this.Menu = new System.Windows.Forms.MenuStrip();
            this.Menu_File = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_SaveAs = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Exit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Edit = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Copy = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_View = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Details = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ServicePropertyGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_ProcessPropertyGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_DriverPropertyGrid = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.Menu_Refresh = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_Help = new System.Windows.Forms.ToolStripMenuItem();
            this.Menu_About = new System.Windows.Forms.ToolStripMenuItem();
            this.Split = new System.Windows.Forms.SplitContainer();
            this.TabControl = new System.Windows.Forms.TabControl();
            this.ServicesTab = new System.Windows.Forms.TabPage();
            this.ServiceTree = new System.Windows.Forms.TreeView();
            this.Images = new System.Windows.Forms.ImageList(this.components);
            this.ProcessTab = new System.Windows.Forms.TabPage();
            this.ProcessTree = new System.Windows.Forms.TreeView();
            this.DriverTab = new System.Windows.Forms.TabPage();
            this.DriverTree = new System.Windows.Forms.TreeView();
            this.ServiceGrid = new System.Windows.Forms.DataGridView();
            this.GridMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.copySelectedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.csvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsvToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.xlsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.Details = new System.Windows.Forms.RichTextBox();
            this.DetailsMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.wrapTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.copySelectedTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.DriverGrid = new System.Windows.Forms.DataGridView();
            this.ProcessGrid = new System.Windows.Forms.DataGridView();
            this.SaveDialog = new System.Windows.Forms.SaveFileDialog();
            this.Menu.SuspendLayout();
            this.Split.Panel1.SuspendLayout();
            this.Split.Panel2.SuspendLayout();
            this.Split.SuspendLayout();
            this.TabControl.SuspendLayout();
            this.ServicesTab.SuspendLayout();
            this.ProcessTab.SuspendLayout();
            this.DriverTab.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ServiceGrid)).BeginInit();
            this.GridMenu.SuspendLayout();
            this.DetailsMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.DriverGrid)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessGrid)).BeginInit();
            this.SuspendLayout();
            //
            //Menu
            //
            this.Menu.BackColor = System.Drawing.SystemColors.Control;
            this.Menu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_File,
            this.Menu_Edit,
            this.Menu_View,
            this.Menu_Help});
            this.Menu.Location = new System.Drawing.Point(0, 0);
            this.Menu.Name = "Menu";
            this.Menu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.Menu.Size = new System.Drawing.Size(586, 24);
            this.Menu.TabIndex = 1;
            this.Menu.Text = "menuStrip1";
            //
            //Menu_File
            //
            this.Menu_File.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_SaveAs,
            this.Menu_Exit});
            this.Menu_File.Name = "Menu_File";
            this.Menu_File.Size = new System.Drawing.Size(35, 20);
            this.Menu_File.Text = "File";
            //
            //Menu_SaveAs
            //
            this.Menu_SaveAs.Enabled = false;
            this.Menu_SaveAs.Name = "Menu_SaveAs";
            this.Menu_SaveAs.Size = new System.Drawing.Size(138, 22);
            this.Menu_SaveAs.Text = "Save as ...";
            //
            //Menu_Exit
            //
            this.Menu_Exit.Name = "Menu_Exit";
            this.Menu_Exit.Size = new System.Drawing.Size(138, 22);
            this.Menu_Exit.Text = "Exit";
            this.Menu_Exit.Click += new System.EventHandler(this.Menu_Exit_Click);
            //
            //Menu_Edit
            //
            this.Menu_Edit.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Copy});
            this.Menu_Edit.Name = "Menu_Edit";
            this.Menu_Edit.Size = new System.Drawing.Size(37, 20);
            this.Menu_Edit.Text = "Edit";
            //
            //Menu_Copy
            //
            this.Menu_Copy.Enabled = false;
            this.Menu_Copy.Name = "Menu_Copy";
            this.Menu_Copy.Size = new System.Drawing.Size(110, 22);
            this.Menu_Copy.Text = "Copy";
            //
            //Menu_View
            //
            this.Menu_View.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.Menu_View.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_Details,
            this.Menu_ServicePropertyGrid,
            this.Menu_ProcessPropertyGrid,
            this.Menu_DriverPropertyGrid,
            this.toolStripSeparator1,
            this.Menu_Refresh});
            this.Menu_View.Name = "Menu_View";
            this.Menu_View.ShowShortcutKeys = false;
            this.Menu_View.Size = new System.Drawing.Size(41, 20);
            this.Menu_View.Text = "View";
            //
            //Menu_Details
            //
            this.Menu_Details.Checked = true;
            this.Menu_Details.CheckState = System.Windows.Forms.CheckState.Checked;
            this.Menu_Details.Name = "Menu_Details";
            this.Menu_Details.Size = new System.Drawing.Size(217, 22);
            this.Menu_Details.Text = "Details";
            this.Menu_Details.CheckedChanged += new System.EventHandler(this.Menu_Details_CheckedChanged);
            this.Menu_Details.Click += new System.EventHandler(this.Menu_Details_Click);
            //
            //Menu_ServicePropertyGrid
            //
            this.Menu_ServicePropertyGrid.Name = "Menu_ServicePropertyGrid";
            this.Menu_ServicePropertyGrid.Size = new System.Drawing.Size(217, 22);
            this.Menu_ServicePropertyGrid.Text = "Service property grid";
            this.Menu_ServicePropertyGrid.CheckedChanged += new System.EventHandler(this.Menu_ServicePropertyGrid_CheckedChanged);
            this.Menu_ServicePropertyGrid.Click += new System.EventHandler(this.Menu_ServicePropertyGrid_Click);
            //
            //Menu_ProcessPropertyGrid
            //
            this.Menu_ProcessPropertyGrid.Name = "Menu_ProcessPropertyGrid";
            this.Menu_ProcessPropertyGrid.Size = new System.Drawing.Size(217, 22);
            this.Menu_ProcessPropertyGrid.Text = "Process property grid";
            this.Menu_ProcessPropertyGrid.CheckedChanged += new System.EventHandler(this.Menu_ProcessPropertyGrid_CheckedChanged);
            this.Menu_ProcessPropertyGrid.Click += new System.EventHandler(this.Menu_ProcessPropertyGrid_Click);
            //
            //Menu_DriverPropertyGrid
            //
            this.Menu_DriverPropertyGrid.Name = "Menu_DriverPropertyGrid";
            this.Menu_DriverPropertyGrid.Size = new System.Drawing.Size(217, 22);
            this.Menu_DriverPropertyGrid.Text = "System driver property grid";
            this.Menu_DriverPropertyGrid.CheckedChanged += new System.EventHandler(this.Menu_DriverPropertyGrid_CheckedChanged);
            this.Menu_DriverPropertyGrid.Click += new System.EventHandler(this.Menu_DriverPropertyGrid_Click);
            //
            //toolStripSeparator1
            //
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(214, 6);
            //
            //Menu_Refresh
            //
            this.Menu_Refresh.Name = "Menu_Refresh";
            this.Menu_Refresh.ShortcutKeys = System.Windows.Forms.Keys.F5;
            this.Menu_Refresh.Size = new System.Drawing.Size(217, 22);
            this.Menu_Refresh.Text = "Refresh";
            this.Menu_Refresh.Click += new System.EventHandler(this.Menu_Refresh_Click);
            //
            //Menu_Help
            //
            this.Menu_Help.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.Menu_About});
            this.Menu_Help.Name = "Menu_Help";
            this.Menu_Help.Size = new System.Drawing.Size(40, 20);
            this.Menu_Help.Text = "Help";
            //
            //Menu_About
            //
            this.Menu_About.Name = "Menu_About";
            this.Menu_About.Size = new System.Drawing.Size(114, 22);
            this.Menu_About.Text = "About";
            this.Menu_About.Click += new System.EventHandler(this.Menu_About_Click);
            //
            //Split
            //
            this.Split.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Split.Location = new System.Drawing.Point(0, 24);
            this.Split.Name = "Split";
            //
            //Split.Panel1
            //
            this.Split.Panel1.Controls.Add(this.TabControl);
            //
            //Split.Panel2
            //
            this.Split.Panel2.Controls.Add(this.ServiceGrid);
            this.Split.Panel2.Controls.Add(this.Details);
            this.Split.Panel2.Controls.Add(this.DriverGrid);
            this.Split.Panel2.Controls.Add(this.ProcessGrid);
            this.Split.Size = new System.Drawing.Size(586, 401);
            this.Split.SplitterDistance = 289;
            this.Split.TabIndex = 2;
            //
            //TabControl
            //
            this.TabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.TabControl.Controls.Add(this.ServicesTab);
            this.TabControl.Controls.Add(this.DriverTab);
            this.TabControl.Controls.Add(this.ProcessTab);
            this.TabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TabControl.Location = new System.Drawing.Point(0, 0);
            this.TabControl.Name = "TabControl";
            this.TabControl.SelectedIndex = 0;
            this.TabControl.Size = new System.Drawing.Size(289, 401);
            this.TabControl.TabIndex = 1;
            //
            //ServicesTab
            //
            this.ServicesTab.Controls.Add(this.ServiceTree);
            this.ServicesTab.Location = new System.Drawing.Point(4, 4);
            this.ServicesTab.Name = "ServicesTab";
            this.ServicesTab.Padding = new System.Windows.Forms.Padding(3);
            this.ServicesTab.Size = new System.Drawing.Size(281, 375);
            this.ServicesTab.TabIndex = 0;
            this.ServicesTab.Text = "Services";
            this.ServicesTab.UseVisualStyleBackColor = true;
            //
            //ServiceTree
            //
            this.ServiceTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ServiceTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.ServiceTree.ImageIndex = 0;
            this.ServiceTree.ImageList = this.Images;
            this.ServiceTree.Location = new System.Drawing.Point(3, 3);
            this.ServiceTree.Name = "ServiceTree";
            this.ServiceTree.SelectedImageIndex = 5;
            this.ServiceTree.Size = new System.Drawing.Size(275, 369);
            this.ServiceTree.TabIndex = 0;
            this.ServiceTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeExpand);
            this.ServiceTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ServiceTree_AfterSelect);
            this.ServiceTree.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.ServiceTree_NodeMouseClick);
            this.ServiceTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
            //
            //Images
            //
            this.Images.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("Images.ImageStream")));
            this.Images.TransparentColor = System.Drawing.Color.Transparent;
            this.Images.Images.SetKeyName(0, "Process2.png");
            this.Images.Images.SetKeyName(1, "Process1.png");
            this.Images.Images.SetKeyName(2, "Driver.png");
            this.Images.Images.SetKeyName(3, "Dependent.png");
            this.Images.Images.SetKeyName(4, "Antecedent.png");
            this.Images.Images.SetKeyName(5, "Selected.png");
            //
            //ProcessTab
            //
            this.ProcessTab.Controls.Add(this.ProcessTree);
            this.ProcessTab.Location = new System.Drawing.Point(4, 4);
            this.ProcessTab.Name = "ProcessTab";
            this.ProcessTab.Padding = new System.Windows.Forms.Padding(3);
            this.ProcessTab.Size = new System.Drawing.Size(281, 375);
            this.ProcessTab.TabIndex = 1;
            this.ProcessTab.Text = "Services by process";
            this.ProcessTab.UseVisualStyleBackColor = true;
            this.ProcessTab.Enter += new System.EventHandler(this.ProcessTab_Enter);
            //
            //ProcessTree
            //
            this.ProcessTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProcessTree.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.ProcessTree.ImageIndex = 1;
            this.ProcessTree.ImageList = this.Images;
            this.ProcessTree.Location = new System.Drawing.Point(3, 3);
            this.ProcessTree.Name = "ProcessTree";
            this.ProcessTree.SelectedImageIndex = 5;
            this.ProcessTree.Size = new System.Drawing.Size(275, 369);
            this.ProcessTree.TabIndex = 0;
            this.ProcessTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.ProcessTree_AfterSelect);
            this.ProcessTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
            //
            //DriverTab
            //
            this.DriverTab.Controls.Add(this.DriverTree);
            this.DriverTab.Location = new System.Drawing.Point(4, 4);
            this.DriverTab.Name = "DriverTab";
            this.DriverTab.Padding = new System.Windows.Forms.Padding(3);
            this.DriverTab.Size = new System.Drawing.Size(281, 375);
            this.DriverTab.TabIndex = 2;
            this.DriverTab.Text = "System drives";
            this.DriverTab.UseVisualStyleBackColor = true;
            this.DriverTab.Enter += new System.EventHandler(this.DriverTab_Enter);
            //
            //DriverTree
            //
            this.DriverTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DriverTree.ImageIndex = 2;
            this.DriverTree.ImageList = this.Images;
            this.DriverTree.Location = new System.Drawing.Point(3, 3);
            this.DriverTree.Name = "DriverTree";
            this.DriverTree.SelectedImageIndex = 5;
            this.DriverTree.Size = new System.Drawing.Size(275, 369);
            this.DriverTree.TabIndex = 0;
            this.DriverTree.BeforeExpand += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeExpand);
            this.DriverTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.DriverTree_AfterSelect);
            this.DriverTree.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.Tree_BeforeSelect);
            //
            //ServiceGrid
            //
            this.ServiceGrid.AllowUserToResizeRows = false;
            this.ServiceGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ServiceGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ServiceGrid.ContextMenuStrip = this.GridMenu;
            this.ServiceGrid.Location = new System.Drawing.Point(0, 0);
            this.ServiceGrid.Name = "ServiceGrid";
            this.ServiceGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ServiceGrid.Size = new System.Drawing.Size(290, 379);
            this.ServiceGrid.TabIndex = 1;
            this.ServiceGrid.Visible = false;
            //
            //GridMenu
            //
            this.GridMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.copySelectedToolStripMenuItem,
            this.copyAllToolStripMenuItem1,
            this.saveAsToolStripMenuItem1});
            this.GridMenu.Name = "GridMenu";
            this.GridMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.GridMenu.ShowImageMargin = false;
            this.GridMenu.Size = new System.Drawing.Size(129, 70);
            //
            //copySelectedToolStripMenuItem
            //
            this.copySelectedToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copySelectedToolStripMenuItem.Name = "copySelectedToolStripMenuItem";
            this.copySelectedToolStripMenuItem.Size = new System.Drawing.Size(128, 22);
            this.copySelectedToolStripMenuItem.Text = "Copy selected";
            this.copySelectedToolStripMenuItem.Click += new System.EventHandler(this.copySelectedToolStripMenuItem_Click);
            //
            //copyAllToolStripMenuItem1
            //
            this.copyAllToolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.copyAllToolStripMenuItem1.Name = "copyAllToolStripMenuItem1";
            this.copyAllToolStripMenuItem1.Size = new System.Drawing.Size(128, 22);
            this.copyAllToolStripMenuItem1.Text = "Copy All";
            this.copyAllToolStripMenuItem1.Click += new System.EventHandler(this.copyAllToolStripMenuItem1_Click);
            //
            //saveAsToolStripMenuItem1
            //
            this.saveAsToolStripMenuItem1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.saveAsToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.csvToolStripMenuItem,
            this.tsvToolStripMenuItem,
            this.xlsToolStripMenuItem});
            this.saveAsToolStripMenuItem1.Name = "saveAsToolStripMenuItem1";
            this.saveAsToolStripMenuItem1.Size = new System.Drawing.Size(128, 22);
            this.saveAsToolStripMenuItem1.Text = "Save as";
            //
            //csvToolStripMenuItem
            //
            this.csvToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.csvToolStripMenuItem.Name = "csvToolStripMenuItem";
            this.csvToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.csvToolStripMenuItem.Text = ".csv file";
            this.csvToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.csvToolStripMenuItem.Click += new System.EventHandler(this.csvToolStripMenuItem_Click);
            //
            //tsvToolStripMenuItem
            //
            this.tsvToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsvToolStripMenuItem.Name = "tsvToolStripMenuItem";
            this.tsvToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.tsvToolStripMenuItem.Text = ".tsv file";
            this.tsvToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tsvToolStripMenuItem.Click += new System.EventHandler(this.tsvToolStripMenuItem_Click);
            //
            //xlsToolStripMenuItem
            //
            this.xlsToolStripMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.xlsToolStripMenuItem.Name = "xlsToolStripMenuItem";
            this.xlsToolStripMenuItem.Size = new System.Drawing.Size(122, 22);
            this.xlsToolStripMenuItem.Text = ".xls file";
            this.xlsToolStripMenuItem.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.xlsToolStripMenuItem.Click += new System.EventHandler(this.xlsToolStripMenuItem_Click);
            //
            //Details
            //
            this.Details.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.Details.ContextMenuStrip = this.DetailsMenu;
            this.Details.Font = new System.Drawing.Font("Courier New", 9.0f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(0));
            this.Details.Location = new System.Drawing.Point(0, 0);
            this.Details.Name = "Details";
            this.Details.Size = new System.Drawing.Size(290, 379);
            this.Details.TabIndex = 0;
            this.Details.Text = "";
            //
            //DetailsMenu
            //
            this.DetailsMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.wrapTextToolStripMenuItem,
            this.toolStripSeparator2,
            this.copySelectedTextToolStripMenuItem,
            this.copyAllToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.DetailsMenu.Name = "DetailsMenu";
            this.DetailsMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.DetailsMenu.ShowCheckMargin = true;
            this.DetailsMenu.ShowImageMargin = false;
            this.DetailsMenu.Size = new System.Drawing.Size(177, 98);
            this.DetailsMenu.Opening += new System.ComponentModel.CancelEventHandler(this.DetailsMenu_Opening);
            //
            //wrapTextToolStripMenuItem
            //
            this.wrapTextToolStripMenuItem.Name = "wrapTextToolStripMenuItem";
            this.wrapTextToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.wrapTextToolStripMenuItem.Text = "Wrap text";
            this.wrapTextToolStripMenuItem.Click += new System.EventHandler(this.wrapTextToolStripMenuItem_Click);
            //
            //toolStripSeparator2
            //
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(173, 6);
            //
            //copySelectedTextToolStripMenuItem
            //
            this.copySelectedTextToolStripMenuItem.Name = "copySelectedTextToolStripMenuItem";
            this.copySelectedTextToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.copySelectedTextToolStripMenuItem.Text = "Copy selected text";
            this.copySelectedTextToolStripMenuItem.Click += new System.EventHandler(this.copySelectedTextToolStripMenuItem_Click);
            //
            //copyAllToolStripMenuItem
            //
            this.copyAllToolStripMenuItem.Name = "copyAllToolStripMenuItem";
            this.copyAllToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.copyAllToolStripMenuItem.Text = "Copy all";
            this.copyAllToolStripMenuItem.Click += new System.EventHandler(this.copyAllToolStripMenuItem_Click);
            //
            //saveAsToolStripMenuItem
            //
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(176, 22);
            this.saveAsToolStripMenuItem.Text = "Save as ...";
            this.saveAsToolStripMenuItem.Click += new System.EventHandler(this.saveAsToolStripMenuItem_Click);
            //
            //DriverGrid
            //
            this.DriverGrid.AllowUserToResizeRows = false;
            this.DriverGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.DriverGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DriverGrid.ContextMenuStrip = this.GridMenu;
            this.DriverGrid.Location = new System.Drawing.Point(1, 0);
            this.DriverGrid.Name = "DriverGrid";
            this.DriverGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.DriverGrid.Size = new System.Drawing.Size(289, 379);
            this.DriverGrid.TabIndex = 3;
            this.DriverGrid.Visible = false;
            //
            //ProcessGrid
            //
            this.ProcessGrid.AllowUserToResizeRows = false;
            this.ProcessGrid.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.ProcessGrid.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.ProcessGrid.ContextMenuStrip = this.GridMenu;
            this.ProcessGrid.Location = new System.Drawing.Point(-2, 0);
            this.ProcessGrid.Name = "ProcessGrid";
            this.ProcessGrid.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.ProcessGrid.Size = new System.Drawing.Size(290, 379);
            this.ProcessGrid.TabIndex = 2;
            this.ProcessGrid.Visible = false;
            //
            //SaveDialog
            //
            this.SaveDialog.SupportMultiDottedExtensions = true;
            //
            //Viewer
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(586, 425);
            this.Controls.Add(this.Split);
            this.Controls.Add(this.Menu);
            this.MainMenuStrip = this.Menu;
            this.Name = "Viewer";
            this.Text = "View Windows Services Dependencies";
            this.Menu.ResumeLayout(false);
            this.Menu.PerformLayout();
            this.Split.Panel1.ResumeLayout(false);
            this.Split.Panel2.ResumeLayout(false);
            this.Split.ResumeLayout(false);
            this.TabControl.ResumeLayout(false);
            this.ServicesTab.ResumeLayout(false);
            this.ProcessTab.ResumeLayout(false);
            this.DriverTab.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ServiceGrid)).EndInit();
            this.GridMenu.ResumeLayout(false);
            this.DetailsMenu.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.DriverGrid)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ProcessGrid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

		#endregion
    }
}
