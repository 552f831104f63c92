/*
 * Reads the rows of the fase table into ContentValues holding the id and nome columns, one per
 * row.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

public class Fase : Model
{
	
	private const string Table = "fase";
	public const string NOME = "nome";

	public Fase() : base()
	{
		
	}
	
	public List<ContentValues> findAll(string where = null, string[] bindArgs = null)
	{
		try
		{
			// The where text is appended directly after the table name, and select fills its {n}
			// placeholders from bindArgs when any are given.
			string sql = "SELECT id, nome FROM fase" + (where != null ? where : string.Empty);
			SqliteDataReader data = select(sql, bindArgs);
			List<ContentValues> list = new List<ContentValues>();
			while (data.Read())
			{
				ContentValues values = new ContentValues();
				values.put(Model.ID, data.GetInt32(0));
				values.put(Fase.NOME, data.GetString(1));
				list.Add(values);
			}
			
			data.Close();
			return list;
		}
		catch (Exception e)
		{
			throw e;
		} 
	}
	
}
