/*
 * Checks the main window against the services, drivers and processes in the repository: the tree
 * tabs and how expanding the Antecedent and Dependent groups follows dependency chains, the
 * property text shown for a selected node, which single pane the View menu shows, and the Refresh,
 * About and Exit items. Each test gets its own shown Viewer, disposed afterwards. Tests read
 * private controls through Ui and find nodes by key or by display text.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace ServiceDependencyViewer.Tests
{
	/// <summary>The trees, the Details text, the View menu and the main window's own items.</summary>
	public class ViewerTests : IDisposable
	{
		private readonly Viewer viewer = new Viewer();

		public ViewerTests()
		{
			viewer.Show();
		}

		public void Dispose()
		{
			viewer.Dispose();
		}

		/// <summary>
		/// Selects the tab page first, so the tree returned is the one on screen.
		/// </summary>
		private TreeView ShowTab(string tab, string tree)
		{
			Ui.Get<TabControl>(viewer, "TabControl").SelectedTab = Ui.Get<TabPage>(viewer, tab);
			return Ui.Get<TreeView>(viewer, tree);
		}

		[Fact]
		public void StartOpensWindowListingServicesByDisplayName()
		{
			TreeView services = Ui.Get<TreeView>(viewer, "ServiceTree");
			Assert.True(viewer.Visible);
			Assert.Equal(12, services.Nodes.Count);
			// Services are listed by display name in current-culture order, not by service name.
			Assert.Equal(Ui.Texts(services.Nodes).OrderBy(text => text, StringComparer.CurrentCulture), Ui.Texts(services.Nodes));
			// Each top-level service starts with exactly two groups: Antecedent and Dependent.
			Assert.All(services.Nodes.Cast<TreeNode>(), node => Assert.Equal(new[] { "Antecedent", "Dependent" }, Ui.Texts(node.Nodes)));
		}

		[Fact]
		public void ExpandingServiceFollowsItsChainsDown()
		{
			TreeNodeCollection services = Ui.Get<TreeView>(viewer, "ServiceTree").Nodes;
			TreeNode rpc = Ui.Node(services, "Remote Procedure Call (RPC)");
			rpc.Nodes["Antecedent"].Expand();
			rpc.Nodes["Dependent"].Expand();
			// Antecedent holds the services that RPC depends on.
			Assert.Equal(new[] { "DCOM Server Process Launcher", "RPC Endpoint Mapper" }, Ui.Texts(rpc.Nodes["Antecedent"].Nodes));
			TreeNode server = Ui.Node(rpc.Nodes["Dependent"].Nodes, "Server");
			server.Expand();
			Assert.Equal(new[] { "Computer Browser" }, Ui.Texts(server.Nodes));
			// Below a group, each node lists the next services in the same direction; Computer
			// Browser has none, so its expansion stays empty.
			server.Nodes[0].Expand();
			Assert.Empty(server.Nodes[0].Nodes);

			TreeNode dhcp = Ui.Node(services, "DHCP Client");
			dhcp.Nodes["Antecedent"].Expand();
			TreeNode tcpip = Ui.Node(dhcp.Nodes["Antecedent"].Nodes, "TCP/IP Protocol Driver");
			// A driver found in a service's chain takes image 2, while services take image 0.
			Assert.Equal(2, tcpip.ImageIndex);
			tcpip.Expand();
			// The TCP/IP driver depends on nothing, so the upward chain ends here.
			Assert.Empty(tcpip.Nodes);
		}

		[Fact]
		public void DriversTabListsDriversAndFollowsTheirChains()
		{
			TreeView drivers = ShowTab("DriverTab", "DriverTree");
			// Drivers sort by display name as well; NetBT's display name is simply "NetBT".
			Assert.Equal(new[] { "Ancillary Function Driver for Winsock", "NetBT", "SMB MiniRedirector Wrapper and Engine", "TCP/IP Protocol Driver" }, Ui.Texts(drivers.Nodes));
			Assert.All(drivers.Nodes.Cast<TreeNode>(), node => Assert.Equal(new[] { "Antecedent", "Dependent" }, Ui.Texts(node.Nodes)));
			TreeNode dependents = Ui.Node(drivers.Nodes, "TCP/IP Protocol Driver").Nodes["Dependent"];
			dependents.Expand();
			// A driver's dependents mix services and drivers in one sorted list.
			Assert.Equal(new[] { "DHCP Client", "DNS Client", "NetBT" }, Ui.Texts(dependents.Nodes));
			TreeNode netbt = dependents.Nodes["NetBT"];
			netbt.Expand();
			TreeNode workstation = Ui.Node(netbt.Nodes, "Workstation");
			Assert.Equal(0, workstation.ImageIndex);
			workstation.Expand();
			Assert.Equal(new[] { "Computer Browser", "Netlogon" }, Ui.Texts(workstation.Nodes));
		}

		[Fact]
		public void SelectingAnItemShowsItsProperties()
		{
			TreeView services = Ui.Get<TreeView>(viewer, "ServiceTree");
			RichTextBox details = Ui.Get<RichTextBox>(viewer, "Details");
			TreeNode browser = Ui.Node(services.Nodes, "Computer Browser");
			services.SelectedNode = browser;
			// Property names are padded to 30 characters: "DisplayName" has 11, plus 19 spaces,
			// then " : " and the value; a missing value reads <Null>.
			Assert.Contains("  DisplayName" + new string(' ', 19) + " : Computer Browser", details.Text);
			Assert.Contains("  Description" + new string(' ', 19) + " : <Null>", details.Text);

			services.SelectedNode = browser.Nodes["Antecedent"];
			// A group node has no properties, so Details is emptied.
			Assert.Equal("", details.Text);

			browser.Nodes["Antecedent"].Expand();
			// Child nodes are keyed by service name, such as LanmanServer, while their text is the
			// display name.
			services.SelectedNode = browser.Nodes["Antecedent"].Nodes["LanmanServer"];
			Assert.Contains(" : Supports file, print, and named-pipe sharing over the network.", details.Text);

			TreeNode dhcp = Ui.Node(services.Nodes, "DHCP Client");
			dhcp.Nodes["Antecedent"].Expand();
			services.SelectedNode = dhcp.Nodes["Antecedent"].Nodes["Afd"];
			Assert.Contains(" : Ancillary Function Driver for Winsock", details.Text);

			TreeView processes = ShowTab("ProcessTab", "ProcessTree");
			// Process nodes are keyed by process id; 1380 runs spoolsv.exe.
			processes.SelectedNode = processes.Nodes["1380"];
			Assert.Contains("  CommandLine" + new string(' ', 19) + " : C:\\Windows\\System32\\spoolsv.exe", details.Text);
		}

		[Fact]
		public void ProcessTabGroupsRunningServicesUnderTheirHost()
		{
			TreeView processes = ShowTab("ProcessTab", "ProcessTree");
			// The node order is not checked, so the ids are sorted numerically before comparing.
			Assert.Equal(new[] { "612", "700", "1044", "1380", "2208" }, processes.Nodes.Cast<TreeNode>().Select(node => node.Name).OrderBy(name => int.Parse(name)));
			Assert.Equal("svchost.exe", processes.Nodes["1044"].Text);
			// A host process lists the services it runs, sorted by display name.
			Assert.Equal(new[] { "DHCP Client", "DNS Client", "Server", "Windows Event Log", "Workstation" }, Ui.Texts(processes.Nodes["1044"].Nodes));
			// Computer Browser and Netlogon have no host process, so they appear under none.
			Assert.DoesNotContain(processes.Nodes.Cast<TreeNode>().SelectMany(node => Ui.Texts(node.Nodes)), text => text == "Computer Browser" || text == "Netlogon");
		}

		[Fact]
		public void ViewMenuShowsOnePaneAtATime()
		{
			string[] items = { "Menu_Details", "Menu_ServicePropertyGrid", "Menu_ProcessPropertyGrid", "Menu_DriverPropertyGrid" };
			string[] panes = { "Details", "ServiceGrid", "ProcessGrid", "DriverGrid" };
			int[] rows = { 0, 12, 5, 4 };
			int[] columns = { 0, 9, 7, 6 };
			// Walking backwards makes each click switch away from a different pane and ends on
			// Details.
			for (int chosen = items.Length - 1; chosen >= 0; chosen--)
			{
				Ui.Get<ToolStripMenuItem>(viewer, items[chosen]).PerformClick();
				for (int i = 0; i < items.Length; i++)
				{
					Assert.Equal(i == chosen, Ui.Get<ToolStripMenuItem>(viewer, items[i]).Checked);
					Assert.Equal(i == chosen, Ui.Get<Control>(viewer, panes[i]).Visible);
				}
				// Details is not a grid, so its zero row and column counts are never used.
				if (chosen > 0)
				{
					DataGridView grid = Ui.Get<DataGridView>(viewer, panes[chosen]);
					// The grid's new row is left out of the count.
					Assert.Equal(rows[chosen], grid.Rows.Cast<DataGridViewRow>().Count(row => !row.IsNewRow));
					Assert.Equal(columns[chosen], grid.Columns.Count);
				}
			}
			DataGridView services = Ui.Get<DataGridView>(viewer, "ServiceGrid");
			DataGridViewRow browser = services.Rows.Cast<DataGridViewRow>().Single(row => (string)row.Cells["Name"].Value == "Browser");
			// A missing property value shows in the grid as the text "<Null>".
			Assert.Equal("<Null>", browser.Cells["Description"].Value);
		}

		[Fact]
		public void RefreshReadsTheRepositoryAgain()
		{
			// A temporary copy of the repository is edited, so the shared repository.xml stays as
			// it is for other tests.
			string repository = Path.GetTempFileName();
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "repository.xml"), repository, true);
			// The repository is read from the file at each call, so the edit below shows after
			// Refresh.
			Environment.SetEnvironmentVariable("WMI_REPOSITORY", repository);
			try
			{
				using (Viewer refreshed = new Viewer())
				{
					refreshed.Show();
					// The grid is shown before the edit, so Refresh has to update a pane that is
					// already visible.
					Ui.Get<ToolStripMenuItem>(refreshed, "Menu_ServicePropertyGrid").PerformClick();
					File.WriteAllText(repository, File.ReadAllText(repository).Replace("Print Spooler", "Printer Queue"));
					Ui.Get<ToolStripMenuItem>(refreshed, "Menu_Refresh").PerformClick();
					TreeView services = Ui.Get<TreeView>(refreshed, "ServiceTree");
					Assert.Equal(12, services.Nodes.Count);
					// The node keeps its key Spooler while its text follows the new display name.
					Assert.Equal("Printer Queue", services.Nodes["Spooler"].Text);
					DataGridView grid = Ui.Get<DataGridView>(refreshed, "ServiceGrid");
					Assert.Contains(grid.Rows.Cast<DataGridViewRow>(), row => (string)row.Cells["DisplayName"].Value == "Printer Queue");
					// Process 1380's first child is the spooler service, renamed too.
					Assert.Equal("Printer Queue", Ui.Get<TreeView>(refreshed, "ProcessTree").Nodes["1380"].Nodes[0].Text);
				}
			}
			finally
			{
				// Clearing the setting returns later tests to the default repository.
				Environment.SetEnvironmentVariable("WMI_REPOSITORY", null);
				File.Delete(repository);
			}
		}

		[Fact]
		public void AboutOpensAndOkClosesIt()
		{
			Form about = Ui.Accept(Ui.Get<ToolStripMenuItem>(viewer, "Menu_About"));
			Assert.IsType<About>(about);
			// OK ends the modal dialog, which leaves the About form hidden.
			Assert.False(about.Visible);
		}

		[Fact]
		public void ExitClosesTheMainWindow()
		{
			Ui.Get<ToolStripMenuItem>(viewer, "Menu_Exit").PerformClick();
			// Exit closes the shown main window, and closing a non-modal form disposes it.
			Assert.True(viewer.IsDisposed);
		}
	}
}
