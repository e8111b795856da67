// Stand-in for the Jet OLE DB provider, which is Windows-only (Mono's System.Data.OleDb throws
// NotImplementedException). It is compiled into the program by its project file: Mono's
// System.Data holds types of these names, and the compiler takes these (warning CS0436).
// The workbook is written through NPOI's HSSF (Excel 97-2003) format.
using System.IO;
using System.Text.RegularExpressions;
using NPOI.HSSF.UserModel;

namespace System.Data.OleDb
{
	public class OleDbConnection
	{
		private readonly string FileName;

		internal HSSFWorkbook Workbook;

		public OleDbConnection(string connectionString)
		{
			FileName = Regex.Match(connectionString, "Data Source=([^;]*)").Groups[1].Value;
		}

		public void Open()
		{
			Workbook = new HSSFWorkbook();
		}

		/// <summary>Writes the workbook to the connection string's Data Source.</summary>
		public void Close()
		{
			using (FileStream file = new FileStream(FileName, FileMode.Create))
			{
				Workbook.Write(file);
			}
		}
	}
}
