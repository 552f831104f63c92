/*
 * Wraps a string-keyed dictionary of column values; the Model subclasses fill one per result row
 * and read one to build INSERT and UPDATE statements.
 */
using System.Collections.Generic;
using System.Text;

public class ContentValues {

	private Dictionary<string, object> values;
	
	public ContentValues()
	{
		values = new Dictionary<string, object>();
	}
	
	public void put(string key, object value)
	{
		// Dictionary.Add throws ArgumentException when the key is already present, so each column
		// can be put only once unless it is removed first.
		values.Add(key, value);
	}
	
	public void putNull(string key)
	{
		values.Add(key, null);
	}
	
	public int size()
	{
		return values.Count;
	}
	
	public void remove(string key)
	{
		values.Remove(key);
	}
	
	public void clear()
	{
		values.Clear();
	}
	
	public bool containsKey(string key)
	{
		return values.ContainsKey(key);
	}
	
	public object get(string key)
	{
		return values[key];
	}
	
	public string getAsString(string key)
	{
		object value = values[key];
		return value != null ? value.ToString() : null;
	}
	
	public override string ToString()
	{
		StringBuilder stringBuilder = new StringBuilder();
		foreach (KeyValuePair<string, object> kv in values)
			stringBuilder.Append(kv.Key + "=" + kv.Value + " ");
		return stringBuilder.ToString();
	}
	
	public Dictionary<string, object> keySet()
	{
		// Returns the live dictionary, not a copy; Model.insert and Model.update enumerate it for
		// column names and values.
		return values;
	}
}
