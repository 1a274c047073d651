using System.Collections.Generic;

/// <summary>
/// A row of the design database's store table, which DesignData loads: one row a line, "ID,Name".
/// </summary>
public class DBC_Store_List
{
	public int ID;
	public string Name;

	private static readonly Dictionary<int, DBC_Store_List> table = new Dictionary<int, DBC_Store_List>();

	public static DBC_Store_List GetById(int id)
	{
		DBC_Store_List row;
		table.TryGetValue(id, out row);
		return row;
	}

	public static void Load(string text)
	{
		table.Clear();
		foreach (string line in text.Split('\n'))
		{
			string[] cols = line.Trim().Split(',');
			if (cols.Length < 2)
				continue;
			DBC_Store_List row = new DBC_Store_List();
			row.ID = int.Parse(cols[0]);
			row.Name = cols[1];
			table[row.ID] = row;
		}
	}
}
