// Stand-in for the Jet OLE DB provider, which is Windows-only (Mono's System.Data.OleDb throws
// NotImplementedException). It is compiled into the program by its project file: Mono's
// System.Data holds types of these names, and the compiler takes these (warning CS0436).
using System.Collections.Generic;
using System.Text.RegularExpressions;
using NPOI.SS.UserModel;

namespace System.Data.OleDb
{
	public class OleDbParameterCollection
	{
		internal List<object> Values = new List<object>();

		public void Clear()
		{
			Values.Clear();
		}

		/// <summary>Parameters are positional, as the "?" placeholders are; the name is not used.</summary>
		public void AddWithValue(string parameterName, object value)
		{
			Values.Add(value);
		}
	}

	/// <summary>
	/// Runs the two statements the export uses: CREATE TABLE [name] (column text, ...) adds a
	/// sheet whose first row holds the column names (HDR=Yes), and Insert Into [name] (...) values
	/// (?,...) appends a row of the parameter values in order.
	/// </summary>
	public class OleDbCommand : IDisposable
	{
		public OleDbCommand(string commandText)
		{
			CommandText = commandText;
		}

		public OleDbConnection Connection { get; set; }
		public string CommandText { get; set; }
		public OleDbParameterCollection Parameters { get; } = new OleDbParameterCollection();

		public int ExecuteNonQuery()
		{
			Match create = Regex.Match(CommandText, @"^CREATE TABLE \[(.+?)\] \((.*)\)$", RegexOptions.IgnoreCase);
			if (create.Success)
			{
				IRow header = Connection.Workbook.CreateSheet(create.Groups[1].Value).CreateRow(0);
				string[] columns = create.Groups[2].Value.Split(',');
				for (int i = 0; i < columns.Length; i++)
				{
					header.CreateCell(i).SetCellValue(columns[i].Trim().Split(' ')[0]);
				}
				return 0;
			}
			ISheet sheet = Connection.Workbook.GetSheet(Regex.Match(CommandText, @"^Insert Into \[(.+?)\]", RegexOptions.IgnoreCase).Groups[1].Value);
			IRow row = sheet.CreateRow(sheet.LastRowNum + 1);
			for (int i = 0; i < Parameters.Values.Count; i++)
			{
				row.CreateCell(i).SetCellValue(Convert.ToString(Parameters.Values[i]));
			}
			return 1;
		}

		/// <summary>Holds nothing to release; the workbook belongs to the connection.</summary>
		public void Dispose()
		{
		}
	}
}
