using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The game's tables, each loaded on first use from Resources/Table/(table id): tab-separated text
/// whose first line names the row class's fields; the first column is the row id.
/// </summary>
public static class TableManager
{
	private static Dictionary<int, Type> m_rowTypes = new Dictionary<int, Type>
	{
		{ 30002, typeof(RoleTable) },
		{ 30003, typeof(AchieveTable) },
		{ 30004, typeof(AchieveTable) },
		{ 30005, typeof(ActivityTable) },
		{ 30006, typeof(ShopItemTable) },
		{ 30007, typeof(BoxTable) },
		{ 30008, typeof(BuffTable) },
		{ 30009, typeof(GiftBagTable) },
		{ 30021, typeof(SkillTable) },
		{ 30022, typeof(SdkNumberTable) },
	};

	private static Dictionary<int, TableDataDict> m_tables = new Dictionary<int, TableDataDict>();

	public static TableDataDict GetTable(int tableId)
	{
		TableDataDict table;
		if (!m_tables.TryGetValue(tableId, out table))
		{
			table = new TableDataDict();
			Type rowType = m_rowTypes[tableId];
			TextAsset asset = Resources.Load("Table/" + tableId) as TextAsset;
			string[] lines = asset.text.Split(new[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
			string[] fields = lines[0].Split('\t');
			for (int i = 1; i < lines.Length; i++)
			{
				string[] values = lines[i].Split('\t');
				TableBaseData row = (TableBaseData)Activator.CreateInstance(rowType);
				for (int j = 0; j < fields.Length; j++)
				{
					FieldInfo f = rowType.GetField(fields[j]);
					f.SetValue(row, f.FieldType.IsEnum ? Enum.Parse(f.FieldType, values[j]) : Convert.ChangeType(values[j], f.FieldType, CultureInfo.InvariantCulture));
				}
				table.TableDatas.Add(row.id, row);
			}
			m_tables[tableId] = table;
		}
		return table;
	}

	/// <summary>
	/// The row with that id, or null.
	/// </summary>
	public static TableBaseData GetTableData(int tableId, int id)
	{
		TableBaseData row;
		GetTable(tableId).TableDatas.TryGetValue(id, out row);
		return row;
	}
}
