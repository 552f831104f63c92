/*
 * Gives access to the slot table and lists each slot with its photo path and the name of the fase
 * linked through the matching maracatux row and its check_point.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Mono.Data.Sqlite;

public class Slot : Model
{
	
	private const string Table = "slot";
	public const string CAMINHO_FOTO = "caminho_foto";
	
	public Slot() : base()
	{
		
	}
	
	public void insert(ContentValues values)
	{
		// With empty values, the row is inserted with the foto column set to NULL.
		insert(Table, "foto", values);
	}
	
	public void update(ContentValues values, string where, string[] bindArgs)
	{
		update(Table, values, where, bindArgs);
	}
	
	public void delete(string where, string[] bindArgs)
	{
		delete(Table, where, bindArgs);
	}
	
	public List<ContentValues> findAll(string where = null, string[] bindArgs = null)
	{
		SqliteDataReader data = null;
		try
		{
			// The inner joins drop any slot that lacks a matching maracatux, check_point or fase
			// row; where is appended after the joins.
			string sql = "SELECT s.id, s.caminho_foto, f.nome FROM slot s " +
				"INNER JOIN maracatux m ON s.id = m.id " +
				"INNER JOIN check_point cp ON m.check_point_id = cp.id " +
				"INNER JOIN fase f ON cp.fase_id = f.id " + 
				(where != null ? where : string.Empty);
			
			data = select(sql,bindArgs);
			List<ContentValues> list = new List<ContentValues>();
			while (data.Read())
			{
				ContentValues values = new ContentValues();
				values.put(Model.ID, data.GetInt32(0));
				values.put(Slot.CAMINHO_FOTO, data.GetString(1));
				values.put(Fase.NOME, data.GetString(2));
				list.Add(values);
			}
			return list;
		}
		catch (Exception e)
		{
			throw e;
		}
		finally
		{
			if (data != null)
				data.Close();
		}
	}
}
