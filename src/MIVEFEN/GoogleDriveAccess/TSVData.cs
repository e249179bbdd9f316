using System.Collections.Generic;

namespace MIVEFEN.GoogleDriveAccess
{
	/// <summary>
	/// One balance sheet: a header line of column names, then one row a line. Row 0 is the first
	/// line after the header; cells are separated by tabs and kept as raw text.
	/// </summary>
	public class TSVData : List<TSVData.Row>
	{
		/// <summary>
		/// Cells by column name. A row shorter than the header holds "" in its missing cells.
		/// </summary>
		public class Row : Dictionary<string, string>
		{
		}

		public TSVData(string text)
		{
			string[] header = null;
			foreach (string line in text.Replace("\r", string.Empty).Split('\n'))
			{
				if (line.Trim().Length == 0)
					continue;
				string[] cells = line.Split('\t');
				if (header == null)
				{
					header = cells;
					continue;
				}
				Row row = new Row();
				for (int i = 0; i < header.Length; i++)
					row[header[i]] = i < cells.Length ? cells[i] : string.Empty;
				Add(row);
			}
		}
	}
}
