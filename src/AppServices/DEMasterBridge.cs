using System;
using System.Collections.Generic;
using System.Data;
using Bralerio.AppServices.IBridge.VMGold;
using Bralerio.Shared;

namespace Bralerio.AppServices.BridgeFactory.VMGold
{
	/// <summary>
	/// The bridge to one master's table, keyed by an integer serial column. The column names
	/// written come from the table itself, and every value goes in as a parameter.
	/// </summary>
	public class DEMasterBridge : IDEMasterBridge
	{
		private DBLibrary dataLibrary;
		private string tableName;
		private string keyColumn;

		/// <summary>
		/// Creates the bridge
		/// </summary>
		/// <param name="dataLibrary">The database</param>
		/// <param name="tableName">The master's table</param>
		/// <param name="keyColumn">Its serial key column</param>
		public DEMasterBridge(DBLibrary dataLibrary, string tableName, string keyColumn)
		{
			this.dataLibrary = dataLibrary;
			this.tableName = tableName;
			this.keyColumn = keyColumn;
		}

		/// <summary>
		/// The keys of all records, ordered by sortColumn (a column of the table), or by key when it is empty.
		/// </summary>
		public DataTable GetMasterKeyData(string sortColumn)
		{
			string orderBy = this.keyColumn;
			if (sortColumn != null && sortColumn.Trim() != "")
			{
				DataColumn column = this.GetMasterRow().Table.Columns[sortColumn.Trim()];
				if (column == null)
					throw new ArgumentException("The sort column " + sortColumn + " is not in " + this.tableName + ".");
				orderBy = column.ColumnName + ", " + this.keyColumn;
			}
			return this.dataLibrary.GetDataTable("SELECT " + this.keyColumn + " FROM " + this.tableName + " ORDER BY " + orderBy);
		}

		/// <summary>
		/// An empty row of the table's shape, its key empty.
		/// </summary>
		public DataRow GetMasterRow()
		{
			return this.dataLibrary.GetDataTable("SELECT * FROM " + this.tableName + " WHERE 1 = 0").NewRow();
		}

		/// <summary>
		/// The record with the given key.
		/// </summary>
		public DataRow GetMasterRow(object primaryKeyValue)
		{
			return this.dataLibrary.GetDataTable("SELECT * FROM " + this.tableName + " WHERE " + this.keyColumn + " = @p0", primaryKeyValue).Rows[0];
		}

		/// <summary>
		/// Inserts a row whose key is empty and writes the new key into it; otherwise updates the
		/// row by its key. True when the row was stored.
		/// </summary>
		public bool SaveMaster(DataRow masterRow)
		{
			List<string> columns = new List<string>();
			List<object> values = new List<object>();
			foreach (DataColumn column in masterRow.Table.Columns)
			{
				if (string.Compare(column.ColumnName, this.keyColumn, true) != 0)
				{
					columns.Add(column.ColumnName);
					values.Add(masterRow[column]);
				}
			}
			string[] parameters = new string[columns.Count];
			for (int i = 0; i < columns.Count; i++)
				parameters[i] = "@p" + i;
			if (masterRow[this.keyColumn] == DBNull.Value)
			{
				masterRow[this.keyColumn] = this.dataLibrary.ExecuteScalar("INSERT INTO " + this.tableName + " (" + string.Join(", ", columns) + ") VALUES (" + string.Join(", ", parameters) + ") RETURNING " + this.keyColumn, values.ToArray());
				return true;
			}
			for (int i = 0; i < columns.Count; i++)
				parameters[i] = columns[i] + " = " + parameters[i];
			values.Add(masterRow[this.keyColumn]);
			return this.dataLibrary.ExecuteNonQuery("UPDATE " + this.tableName + " SET " + string.Join(", ", parameters) + " WHERE " + this.keyColumn + " = @p" + columns.Count, values.ToArray()) == 1;
		}

		/// <summary>
		/// Deletes the record with the given key.
		/// </summary>
		public void DeleteMaster(int primaryKeyValue)
		{
			this.dataLibrary.ExecuteNonQuery("DELETE FROM " + this.tableName + " WHERE " + this.keyColumn + " = @p0", primaryKeyValue);
		}
	}
}
