// Stand-in for the System.Data.SqlClient members the program calls: SQL Server can't run here, so
// they hand the work to PostgreSQL through Npgsql. Compiled into the program, these types win over
// System.Data's. The host is the HOST of "data source=HOST\INSTANCE"; the password comes from the
// environment variable SAGEDB_PASSWORD.
using System;
using System.Data;
using Npgsql;
using NpgsqlTypes;

namespace System.Data.SqlClient
{
	public class SqlConnection : IDisposable
	{
		internal NpgsqlConnection connection = new NpgsqlConnection();
		string connectionString;

		public string ConnectionString {
			get { return connectionString; }
			set {
				connectionString = value;
				NpgsqlConnectionStringBuilder b = new NpgsqlConnectionStringBuilder();
				// Only data source, database and user id are read, and every other key is skipped,
				// while SqlClient honours or rejects each key it is given.
				foreach (string part in value.Split(';')) {
					string[] kv = part.Split('=');
					string key = kv[0].Trim().ToLower();
					if (key == "data source") b.Host = kv[1].Split('\\')[0];
					else if (key == "database") b.Database = kv[1];
					else if (key == "user id") b.Username = kv[1];
				}
				b.Password = Environment.GetEnvironmentVariable("SAGEDB_PASSWORD");
				// Connecting gives up after 3 seconds, where SqlClient waits 15 by default.
				b.Timeout = 3;
				connection.ConnectionString = b.ToString();
			}
		}
		public ConnectionState State { get { return connection.State; } }
		public void Open() { connection.Open(); }
		public void Close() { connection.Close(); }
		public void Dispose() { connection.Dispose(); }
		public SqlTransaction BeginTransaction() { return new SqlTransaction { transaction = connection.BeginTransaction() }; }
	}

	public class SqlTransaction
	{
		internal NpgsqlTransaction transaction;
		public void Commit() { transaction.Commit(); }
		public void Rollback() { transaction.Rollback(); }
	}

	public class SqlParameterCollection
	{
		internal NpgsqlParameterCollection parameters;
		// Untyped, so that PostgreSQL converts the text to the column's type.
		public void AddWithValue(string name, object value) { parameters.Add(new NpgsqlParameter(name, NpgsqlDbType.Unknown) { Value = Convert.ToString(value) }); }
		public void Clear() { parameters.Clear(); }
	}

	public class SqlCommand
	{
		NpgsqlCommand command = new NpgsqlCommand();
		SqlConnection connection;
		public SqlParameterCollection Parameters;

		public SqlCommand() { Parameters = new SqlParameterCollection { parameters = command.Parameters }; }
		public SqlCommand(string sql) : this() { CommandText = sql; }
		public SqlCommand(string sql, SqlConnection c) : this(sql) { Connection = c; }
		public SqlConnection Connection {
			get { return connection; }
			set { connection = value; command.Connection = value.connection; }
		}
		public string CommandText { get { return command.CommandText; } set { command.CommandText = value; } }
		public int CommandTimeout { get { return command.CommandTimeout; } set { command.CommandTimeout = value; } }
		public SqlTransaction Transaction { set { command.Transaction = value.transaction; } }
		public int ExecuteNonQuery() { return command.ExecuteNonQuery(); }
		// count(*) is bigint in PostgreSQL and int in SQL Server.
		public object ExecuteScalar() { object o = command.ExecuteScalar(); return o is long ? (object)(int)(long)o : o; }
		public SqlDataReader ExecuteReader() { return new SqlDataReader { reader = command.ExecuteReader() }; }
	}

	public class SqlDataReader
	{
		internal NpgsqlDataReader reader;
		public int FieldCount { get { return reader.FieldCount; } }
		public bool Read() { return reader.Read(); }
		public string GetString(int i) { return reader.GetString(i); }
		/// <summary>
		/// Converts whatever the column holds, where SqlClient throws unless the column really is
		/// an int.
		/// </summary>
		public int GetInt32(int i) { return Convert.ToInt32(reader.GetValue(i)); }
		public object GetValue(int i) { return reader.GetValue(i); }
		/// <summary>
		/// Gives the plain .NET value, not the System.Data.SqlTypes value that SqlClient returns.
		/// </summary>
		public object GetSqlValue(int i) { return reader.GetValue(i); }
		public void Close() { reader.Close(); }
	}
}
