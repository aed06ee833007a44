/*
 * Stores values of any type under non-empty string keys, read back with a cast to the requested
 * type, and enumerates the stored keys.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class ContextData : IEnumerable<string>
{
	private IDictionary<string, object> dict = new Dictionary<string, object>();
	
	/// <summary>
	/// Rejects a null or empty key and a null value, and overwrites any value already stored under
	/// the key.
	/// </summary>
	public void Set<T>(string key, T value)
	{
		if (string.IsNullOrEmpty(key))
		{
			throw new ArgumentException("Argument can not be null or empty", "key");
		}
		
		if (value == null)
		{
			throw new ArgumentNullException("value");
		}
		
		dict[key] = value;
	}
	
	/// <summary>
	/// Returns default(T) for a missing key; a stored value of another type makes the cast throw
	/// InvalidCastException.
	/// </summary>
	public T Get<T>(string key)
	{
		if (string.IsNullOrEmpty(key))
		{
			throw new ArgumentException("Argument can not be null or empty", "key");
		}
		
		object value;
		if (dict.TryGetValue(key, out value))
		{
			return (T)value;
		}
		
		return default(T);
	}
	
	public bool HasKey(string key)
	{
		if (dict.ContainsKey(key))
		{
			return true;
		}
		
		return false;
	}
	
	public void Clear()
	{
		dict.Clear();
	}
	
	public void Remove(string key)
	{
		if (dict.ContainsKey(key))
		{
			dict.Remove(key);
		}
	}
	
	/// <summary>
	/// Enumerates keys only; values are read through Get.
	/// </summary>
	public IEnumerator<string> GetEnumerator()
	{
		return dict.Keys.GetEnumerator();
	}
	
	IEnumerator IEnumerable.GetEnumerator()
	{
		return GetEnumerator();
	}
}
