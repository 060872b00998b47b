using System;
using System.Data;
using Npgsql;

namespace Bralerio.Shared
{
	/// <summary>
	/// Access to the program's database. Each call opens its own connection; the values of a
	/// statement go in as the parameters @p0, @p1, … in the order given.
	/// </summary>
	public class DBLibrary
	{
		private string connectionString;

		/// <summary>
		/// Creates the library for one database
		/// </summary>
		/// <param name="connectionString">The database's connection string</param>
		public DBLibrary(string connectionString)
		{
			this.connectionString = connectionString;
		}

		/// <summary>
		/// Runs a query and gives its rows, with the columns of its result even when it has none.
		/// </summary>
		public DataTable GetDataTable(string sql, params object[] values)
		{
			DataTable table = new DataTable();
			using (NpgsqlConnection connection = new NpgsqlConnection(this.connectionString))
			using (NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(CreateCommand(connection, sql, values)))
			{
				adapter.Fill(table);
			}
			return table;
		}

		/// <summary>
		/// Runs a statement and gives the first column of its first row.
		/// </summary>
		public object ExecuteScalar(string sql, params object[] values)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(this.connectionString))
			{
				connection.Open();
				return CreateCommand(connection, sql, values).ExecuteScalar();
			}
		}

		/// <summary>
		/// Runs a statement and gives the number of rows it touched.
		/// </summary>
		public int ExecuteNonQuery(string sql, params object[] values)
		{
			using (NpgsqlConnection connection = new NpgsqlConnection(this.connectionString))
			{
				connection.Open();
				return CreateCommand(connection, sql, values).ExecuteNonQuery();
			}
		}

		/// <summary>
		/// Gives the empty value of a type ("" for string) for null or DBNull, else the value.
		/// </summary>
		public static object IsNull(object value, Type type)
		{
			if (value != null && value != DBNull.Value)
				return value;
			if (type == typeof(string))
				return "";
			return type.IsValueType ? Activator.CreateInstance(type) : null;
		}

		private static NpgsqlCommand CreateCommand(NpgsqlConnection connection, string sql, object[] values)
		{
			NpgsqlCommand command = new NpgsqlCommand(sql, connection);
			for (int i = 0; i < values.Length; i++)
				command.Parameters.AddWithValue("p" + i, values[i] ?? DBNull.Value);
			return command;
		}
	}
}
