/*
 * Base class for the table classes: the constructor opens an SQLite connection to maracatux.db,
 * and insert, update, delete and select build SQL text and run it on that connection. Values in
 * INSERT and SET clauses are sent as @v parameters, while WHERE text is built with String.Format
 * from bindArgs after their single quotes are doubled. An instance must not be used after close,
 * since conn is then null.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

public abstract class Model
{
	public const string ID = "id";	
	
    protected static string url = "Data Source=./maracatux.db;Version=3;Compress=True";
	
	protected SqliteConnection conn;
	
	public Model()
	{
		conn = new SqliteConnection(url);
		conn.Open();
	}
	
	public void close()
	{
		conn.Close();
		conn = null;
	}
	
	/// <summary>
	/// Doubles each single quote, so it's becomes it''s inside a quoted SQL literal; a null
	/// argument stays null, which String.Format renders as empty text.
	/// </summary>
	protected static object[] escapaArgs(string[] bindArgs)
	{
		object[] args = new object[bindArgs.Length];
		for (int k = 0; k < bindArgs.Length; k++)
		{
			args[k] = bindArgs[k] != null ? bindArgs[k].Replace("'", "''") : null;
		}
		return args;
	}
	
	protected void insert(string table, string nullColumnHack, ContentValues values)
	{
		try
		{
			SqliteCommand command = conn.CreateCommand();
			StringBuilder sql = new StringBuilder();
			sql.Append("INSERT INTO ");
			sql.Append(table);
			sql.Append(" (");
			int size = values.size();
			int i = 0;
			if (size > 0)
			{
				// Both loops enumerate the same unchanged dictionary, so the i-th column lines up
				// with parameter @vi; null values are sent as DBNull.
				foreach (KeyValuePair<string, object> kv in values.keySet())
				{
					sql.Append((i > 0) ? "," : string.Empty);
					sql.Append(kv.Key);
					i++;
				}
				sql.Append(") VALUES (");
				i = 0;
				foreach (KeyValuePair<string, object> kv in values.keySet())
				{
					if (i > 0)
					{
						sql.Append(",");
					}
					sql.Append("@v" + i);
					command.Parameters.AddWithValue("@v" + i, kv.Value ?? DBNull.Value);
					i++;
				}
			} else
			{
				// With no values, the statement becomes INSERT INTO table (nullColumnHack) VALUES
				// (NULL).
				sql.Append(nullColumnHack + ") VALUES (NULL");
			}
			sql.Append(")");
			Console.WriteLine(sql.ToString());
			command.CommandText = sql.ToString();
			command.ExecuteNonQuery();
		}
		catch (Exception e)
		{
			throw e;
		}
	}
	
	protected void update(string table, ContentValues values, string where, string[] bindArgs)
	{
		if (values == null || values.size() == 0) 
		{
			throw new Exception ("ContentValues vazio.");
		}
		
		try 
		{
			SqliteCommand command = conn.CreateCommand();
			StringBuilder sql = new StringBuilder();
			sql.Append("UPDATE ");
			sql.Append(table);
			sql.Append(" SET ");

			int size = values.size();
			int i = 0;
			foreach (KeyValuePair<string, object> kv in values.keySet())
			{
				if (i > 0)
				{
					sql.Append(", ");
				}
				sql.Append(kv.Key);
				sql.Append(" = ");
				sql.Append("@v" + i);
				command.Parameters.AddWithValue("@v" + i, kv.Value ?? DBNull.Value);
				i++;
			}
			
			// bindArgs must not be null. With an empty array no WHERE is appended and every row is
			// updated; a where of id = {0} with bindArgs {"1"} gives WHERE id = 1.
			size = bindArgs.Length;
			if (size > 0)
			{
				sql.Append(" WHERE ");
				sql.Append(String.Format(where, escapaArgs(bindArgs)));
			}
			
			Console.WriteLine(sql.ToString());
			command.CommandText = sql.ToString();
			command.ExecuteNonQuery();
		}
		catch (Exception e)
		{
			throw e;
		}
	}
	
	protected void delete(string table, string where, string[] bindArgs)
	{
		try 
		{
			StringBuilder sql = new StringBuilder();
			sql.Append("DELETE FROM ");
			sql.Append(table);
			sql.Append(" WHERE ");
			sql.Append(String.Format(where, escapaArgs(bindArgs)));
			Console.WriteLine(sql.ToString());
			execute(sql.ToString());
		}
		catch (Exception e)
		{
			throw e;
		}
	}
	
	protected SqliteDataReader select(string sql, string[] bindArgs = null)
	{
		try
		{
			StringBuilder strBuilder = new StringBuilder();
			// The caller owns the returned reader and must close it; without bindArgs the SQL is
			// used unformatted, so any braces in it stay literal.
			int size = bindArgs != null ? bindArgs.Length : 0;
			if (size > 0)
			{
				strBuilder.Append(String.Format(sql, escapaArgs(bindArgs)));
			} else
			{
				strBuilder.Append(sql);
			}
			
			SqliteCommand command = conn.CreateCommand();
			command.CommandText = strBuilder.ToString();
			SqliteDataReader reader = command.ExecuteReader();
			
			return reader;
		}
		catch (Exception e)
		{
			throw e;
		}
	}
	
	protected void execute(string sql)
	{
		SqliteCommand command = conn.CreateCommand();
		command.CommandText = sql;
		command.ExecuteNonQuery();
	}
}
