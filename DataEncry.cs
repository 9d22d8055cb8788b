using System;
using System.Text;

/// <summary>
/// Hides numbers held in memory (IntEncry/IntDecry) and the values written to the save
/// (SaveEncry/SaveDecry), so neither shows the plain value. Every pair is exactly reversible.
/// </summary>
public static class DataEncry
{
	// An odd multiplier and its inverse modulo 2^32: 0 stays 0, so a field never set reads 0.
	private const int IntKey = 0x5BD1E995;
	private const int IntKeyInverse = unchecked((int)0xE59B19BD);

	private static readonly byte[] SaveKey = Encoding.UTF8.GetBytes("ProfileSaveKey");

	public static int IntEncry(int _value)
	{
		return unchecked(_value * IntKey);
	}

	public static int IntDecry(int _value)
	{
		return unchecked(_value * IntKeyInverse);
	}

	public static string SaveEncryInt(int _value)
	{
		return SaveEncryString(_value.ToString());
	}

	public static int SaveDecryInt(string _value)
	{
		return int.Parse(SaveDecryString(_value));
	}

	/// <summary>
	/// Base64 of the UTF-8 bytes XORed with a repeating key.
	/// </summary>
	public static string SaveEncryString(string _value)
	{
		return Convert.ToBase64String(Xor(Encoding.UTF8.GetBytes(_value)));
	}

	public static string SaveDecryString(string _value)
	{
		return Encoding.UTF8.GetString(Xor(Convert.FromBase64String(_value)));
	}

	private static byte[] Xor(byte[] _bytes)
	{
		for (int i = 0; i < _bytes.Length; i++)
		{
			_bytes[i] ^= SaveKey[i % SaveKey.Length];
		}
		return _bytes;
	}
}
