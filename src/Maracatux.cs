/*
 * Gives access to the maracatux table, whose rows hold num_vidas, num_peixes and check_point_id
 * for each id, through the generic insert, update, delete and select of Model. Each instance keeps
 * its own open connection until close is called.
 */
using System;
using System.Collections.Generic;
using Mono.Data.Sqlite;

public class Maracatux : Model
{
	
	private const string Table = "maracatux";
	public const string NUM_VIDAS = "num_vidas";
	public const string NUM_PEIXES = "num_peixes";
	public const string CHECK_POINT_ID = "check_point_id";
	public const string DEFAULT_ID = "1";
	
	public Maracatux() : base()
	{
		
	}
	
	public void insert(ContentValues values)
	{
		// With empty values, the row is inserted with check_point_id set to NULL.
		insert(Table, CHECK_POINT_ID, values);
	}
	
	public void update(ContentValues values, string where, string[] bindArgs)
	{
		update(Table, values, where, bindArgs);
	}
	
	public void delete(string where, string[] bindArgs)
	{
		delete(Table, where, bindArgs);
	}
	
	public ContentValues findById(int id)
	{
		SqliteDataReader data = null;
		try
		{
			// The {0} placeholder is filled by String.Format inside select with the id text; when
			// no row matches, an empty ContentValues is returned.
			string sql = "SELECT id, num_vidas, num_peixes, check_point_id FROM maracatux WHERE id = {0}";
			data = select(sql, new string[] {id.ToString()});
			ContentValues values = new ContentValues();
			if (data.Read())
			{                
				values.put(Model.ID, data.GetInt32(0));
                values.put(Maracatux.NUM_VIDAS, data.GetInt32(1));
                values.put(Maracatux.NUM_PEIXES, data.GetInt32(2));
                values.put(Maracatux.CHECK_POINT_ID, data.GetInt32(3));

			}
			return values;
		}
		catch (Exception e)
		{
			throw e;
		}
		finally
		{
			// The reader is closed even when reading throws.
			if (data != null)
				data.Close();
		}
	}
	
	public List<ContentValues> findAll(string where = null, string[] bindArgs = null)
	{
		SqliteDataReader data = null;
		try
		{
			// The trailing space lets where start directly with a clause such as WHERE num_vidas >
			// {0}.
			string sql = "SELECT id, num_vidas, num_peixes, check_point_id FROM maracatux " + 
                (where != null ? where : string.Empty);
			
			data = select(sql, bindArgs);
			List<ContentValues> list = new List<ContentValues>();
			while (data.Read())
			{
				ContentValues values = new ContentValues();
				values.put(Model.ID, data.GetInt32(0));
                values.put(Maracatux.NUM_VIDAS, data.GetInt32(1));
                values.put(Maracatux.NUM_PEIXES, data.GetInt32(2));
                values.put(Maracatux.CHECK_POINT_ID, data.GetInt32(3));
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
