using System;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// Moves plain data objects to and from the save (each public field under prefix + field name,
/// through ProfileManager so keys and encoding match the rest of the save) and reads XML data
/// files into objects.
/// </summary>
public static class EntityTool
{
	/// <summary>
	/// Saves every public field: ints through SetInt, floats through SetFloat, anything else as
	/// its text through SetString (null text saves as empty).
	/// </summary>
	public static void Entity2Profile<T>(T _entity, string _prefix)
	{
		ProfileManager profile = ProfileManager.GetSingleton();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(_entity);
			if (field.FieldType == typeof(int))
			{
				profile.SetInt(_prefix + field.Name, (int)value);
			}
			else if (field.FieldType == typeof(float))
			{
				profile.SetFloat(_prefix + field.Name, (float)value);
			}
			else
			{
				profile.SetString(_prefix + field.Name, Convert.ToString(value));
			}
		}
	}

	/// <summary>
	/// A new T with every public field read back from the save; a field with no saved value keeps
	/// the value a new T gives it.
	/// </summary>
	public static T Profile2Entity<T>(string _prefix) where T : new()
	{
		ProfileManager profile = ProfileManager.GetSingleton();
		T entity = new T();
		object boxed = entity;
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			object value = field.GetValue(boxed);
			if (field.FieldType == typeof(int))
			{
				field.SetValue(boxed, profile.GetInt(_prefix + field.Name, (int)value));
			}
			else if (field.FieldType == typeof(float))
			{
				field.SetValue(boxed, profile.GetFloat(_prefix + field.Name, (float)value));
			}
			else
			{
				string text = profile.GetString(_prefix + field.Name, Convert.ToString(value));
				field.SetValue(boxed, Convert.ChangeType(text, field.FieldType));
			}
		}
		return (T)boxed;
	}

	/// <summary>
	/// Deserializes a Resources TextAsset with XmlSerializer: a List&lt;X&gt; is read from a root
	/// &lt;ArrayOfX&gt; holding one &lt;X&gt; element per item.
	/// </summary>
	public static T XML2Entity<T>(string _path)
	{
		TextAsset ta = (TextAsset)Resources.Load(_path, typeof(TextAsset));
		XmlSerializer serializer = new XmlSerializer(typeof(T));
		using (StringReader reader = new StringReader(ta.text))
		{
			return (T)serializer.Deserialize(reader);
		}
	}
}
