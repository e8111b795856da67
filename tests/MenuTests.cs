/*
 * Drives the viewer's context menus as a user would: each test shows a new Viewer with Print
 * Spooler selected in the service tree, reaches private controls through Ui, clicks menu items,
 * and then checks the clipboard, the Details box or the files that the Save as items write. Saved
 * files go to a temporary folder made for each test instance and deleted with it, and the modal
 * save dialog is answered by Ui.Accept.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using Xunit;

namespace ServiceDependencyViewer.Tests
{
	/// <summary>The context menus of the Details box and of the property grids.</summary>
	public class MenuTests : IDisposable
	{
		private readonly Viewer viewer = new Viewer();
		/// <summary>
		/// Details and the service grid are read by most tests, so they are fetched once after the
		/// form is shown.
		/// </summary>
		private readonly RichTextBox details;
		private readonly DataGridView services;
		// An empty folder of its own: the file dialog lists the folder it opens in, and a full one
		// keeps it busy past the moment a test presses Save.
		private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;

		public MenuTests()
		{
			viewer.Show();
			details = Ui.Get<RichTextBox>(viewer, "Details");
			services = Ui.Get<DataGridView>(viewer, "ServiceGrid");
			TreeView tree = Ui.Get<TreeView>(viewer, "ServiceTree");
			// Selecting Spooler fills Details with its properties, which the copy and save tests
			// then read.
			tree.SelectedNode = tree.Nodes["Spooler"];
		}

		/// <summary>
		/// xUnit calls this after each test; the folder is deleted recursively because the tests
		/// leave their saved files in it.
		/// </summary>
		public void Dispose()
		{
			viewer.Dispose();
			Directory.Delete(folder, true);
		}

		private ToolStripMenuItem Item(string name)
		{
			return Ui.Get<ToolStripMenuItem>(viewer, name);
		}

		private string[] Lines(string text)
		{
			// RemoveEmptyEntries drops the empty piece after a final line break, so the count is
			// the number of data lines only.
			return text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
		}

		/// <summary>Clicks a Save as item and answers its dialog with a new file of this name.</summary>
		private string Save(string item, string name)
		{
			// The name is set on the dialog before the click, so the dialog opens with it and
			// Ui.Accept only has to press its accept button.
			string file = Path.Combine(folder, name);
			Ui.Get<SaveFileDialog>(viewer, "SaveDialog").FileName = file;
			Ui.Accept(Item(item));
			return file;
		}

		/// <summary>Shows the service grid and selects the rows of these services.</summary>
		private void SelectServices(params string[] names)
		{
			Item("Menu_ServicePropertyGrid").PerformClick();
			services.ClearSelection();
			foreach (DataGridViewRow row in services.Rows)
			{
				// The grid's new row is never selected, and with no names given no row is selected
				// at all.
				row.Selected = !row.IsNewRow && names.Contains((string)row.Cells["Name"].Value);
			}
		}

		[Fact]
		public void WrapTextTogglesAndShowsItsState()
		{
			ContextMenuStrip menu = Ui.Get<ContextMenuStrip>(viewer, "DetailsMenu");
			// WordWrap starts on, so the first click turns it off and the second turns it back on.
			foreach (bool wrap in new[] { false, true })
			{
				Item("wrapTextToolStripMenuItem").PerformClick();
				Assert.Equal(wrap, details.WordWrap);
				// The check mark is read while the menu is open, as a user would see it.
				menu.Show(details, 0, 0);
				Assert.Equal(wrap, Item("wrapTextToolStripMenuItem").Checked);
				menu.Close();
			}
		}

		[Fact]
		public void DetailsCopyItemsPutTextOnTheClipboard()
		{
			// Seeding the clipboard shows that copying an empty selection leaves it unchanged.
			Clipboard.SetText("before");
			details.Select(0, 0);
			Item("copySelectedTextToolStripMenuItem").PerformClick();
			Assert.Equal("before", Clipboard.GetText());

			// Details lines start with two spaces, so offset 2, length 4 of the first line gives
			// "Name".
			details.Select(2, 4);
			Item("copySelectedTextToolStripMenuItem").PerformClick();
			Assert.Equal("Name", Clipboard.GetText());

			Item("copyAllToolStripMenuItem").PerformClick();
			// The box separates lines with \n, while the copied text uses Environment.NewLine, so
			// the expectation converts them.
			Assert.Equal(details.Text.Replace("\n", Environment.NewLine), Clipboard.GetText());
			Assert.Contains(" : Print Spooler" + Environment.NewLine, Clipboard.GetText());
		}

		[Fact]
		public void DetailsSaveAsWritesTheText()
		{
			string file = Save("saveAsToolStripMenuItem", "details.txt");
			Assert.Equal(details.Text.Replace("\n", Environment.NewLine), File.ReadAllText(file));
		}

		[Fact]
		public void SaveAsCsvAndTsvQuoteEveryFieldOfTheChosenRows()
		{
			// With no row selected, the CSV export writes all 12 services and no header line.
			SelectServices();
			string[] lines = Lines(File.ReadAllText(Save("csvToolStripMenuItem", "services.csv")));
			Assert.Equal(12, lines.Length);
			// Every field is quoted, and quotes inside a value are doubled, as the executable path
			// shows.
			Assert.Contains(lines, line => line.StartsWith("\"WinDefend\",\"Microsoft Defender Antivirus Service\",\"Running\",\"Auto\",\"2208\",\"Own Process\",\"\"\"C:\\ProgramData\\Microsoft\\Windows Defender\\platform\\MsMpEng.exe\"\"\",\"LocalSystem\","));

			SelectServices("Browser", "Dhcp");
			lines = Lines(File.ReadAllText(Save("tsvToolStripMenuItem", "services.tsv")));
			// The row order is not fixed, so the names are sorted before comparing; tab-separated
			// lines are quoted too.
			Assert.Equal(new[] { "\"Browser\"", "\"Dhcp\"" }, lines.Select(line => line.Split('\t')[0]).OrderBy(name => name));
			// Nine fields per line, one for each ServiceGrid column.
			Assert.All(lines, line => Assert.Equal(9, line.Split('\t').Length));
		}

		[Fact]
		public void SaveAsXlsWritesHeaderAndChosenRows()
		{
			SelectServices("Browser", "Dhcp");
			using (FileStream stream = File.OpenRead(Save("xlsToolStripMenuItem", "services.xls")))
			{
				ISheet sheet = new HSSFWorkbook(stream).GetSheet("Sheet1");
				// LastRowNum is zero-based: the header is row 0 and the two chosen services are
				// rows 1 and 2.
				Assert.Equal(2, sheet.LastRowNum);
				Assert.Equal(services.Columns.Cast<DataGridViewColumn>().Select(column => column.Name), sheet.GetRow(0).Cells.Select(cell => cell.StringCellValue));
				Assert.Equal(new[] { "Browser", "Dhcp" }, new[] { sheet.GetRow(1), sheet.GetRow(2) }.Select(row => row.GetCell(0).StringCellValue).OrderBy(name => name));
				// Browser has no value in this cell, and it is written as the grid's "<Null>"
				// text.
				Assert.Equal("<Null>", new[] { sheet.GetRow(1), sheet.GetRow(2) }.Single(row => row.GetCell(0).StringCellValue == "Browser").GetCell(8).StringCellValue);
			}
		}

		[Fact]
		public void GridCopySelectedCopiesTheSelectedRows()
		{
			SelectServices("Browser", "Dhcp");
			// The grid's context menu is opened first, as a right-click does, before its item is
			// clicked.
			Ui.RightClick(services);
			Item("copySelectedToolStripMenuItem").PerformClick();
			string[] lines = Lines(Clipboard.GetText());
			Assert.Equal(new[] { "\"Browser\"", "\"Dhcp\"" }, lines.Select(line => line.Split('\t')[0]).OrderBy(name => name));
		}

		[Fact]
		public void GridCopyAllCopiesEveryRow()
		{
			SelectServices("Browser");
			Ui.RightClick(services);
			// The grid menu's Copy all, which differs from the Details item of a similar name; it
			// ignores the selection and copies all 12 rows.
			Item("copyAllToolStripMenuItem1").PerformClick();
			string[] lines = Lines(Clipboard.GetText());
			Assert.Equal(12, lines.Length);
			Assert.All(lines, line => Assert.Equal(9, line.Split('\t').Length));
		}
	}
}
