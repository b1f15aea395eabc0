/*
 * Holds one table's rows keyed by id; TableManager fills it once per table and caches it.
 */
using System.Collections.Generic;

public class TableDataDict
{
	public Dictionary<int, TableBaseData> TableDatas = new Dictionary<int, TableBaseData>();
}
