/*
 * Writes a DataTable to a CSV file: a header line of each column's text, then one line per row
 * with every value quoted and inner quotes doubled, all built in memory and written at once.
 */
using System;
using System.Data;
using System.IO;
using System.Text;

namespace SelroTro.Ogolne.Extensions;

public static class DataTableExtensions
{
	public static void WriteToCsvFile(this DataTable dataTable, string filePath)
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (object column in dataTable.Columns)
		{
			stringBuilder.Append(column.ToString() + ",");
		}
		// Turns the trailing comma into a line break.
		stringBuilder.Replace(",", Environment.NewLine, stringBuilder.Length - 1, 1);
		foreach (object row in dataTable.Rows)
		{
			object[] itemArray = ((DataRow)row).ItemArray;
			foreach (object obj in itemArray)
			{
				stringBuilder.Append("\"" + obj.ToString().Replace("\"", "\"\"") + "\",");
			}
			stringBuilder.Replace(",", Environment.NewLine, stringBuilder.Length - 1, 1);
		}
		File.WriteAllText(filePath, stringBuilder.ToString());
	}
}
