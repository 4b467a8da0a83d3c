// Stand-ins for MiniJSONModified (decoding handed on to System.Text.Json, giving back Hashtable,
// ArrayList, string, double and bool as its callers cast them) and PlayerPrefsX (bools and colours
// over PlayerPrefs, without saving).
using System.Collections;
using System.Text.Json;
using UnityEngine;

public static class MiniJSONModified
{
	/// <summary>The decoded value, or null when the text is not JSON.</summary>
	public static object jsonDecode(string json)
	{
		try { using (var doc = JsonDocument.Parse(json)) return Convert(doc.RootElement); }
		catch (JsonException) { return null; }
	}

	static object Convert(JsonElement e)
	{
		switch (e.ValueKind)
		{
			case JsonValueKind.Object:
				var table = new Hashtable();
				foreach (var p in e.EnumerateObject()) table[p.Name] = Convert(p.Value);
				return table;
			case JsonValueKind.Array:
				var list = new ArrayList();
				foreach (var item in e.EnumerateArray()) list.Add(Convert(item));
				return list;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: return e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
		}
	}
}

public static class PlayerPrefsX
{
	public static bool GetBool(string name, bool defaultValue = false)
	{
		return PlayerPrefs.HasKey(name) ? PlayerPrefs.GetInt(name) == 1 : defaultValue;
	}

	public static void SetBool(string name, bool value) { PlayerPrefs.SetInt(name, value ? 1 : 0); }

	public static Color GetColor(string key)
	{
		return new Color(PlayerPrefs.GetFloat(key + "_r"), PlayerPrefs.GetFloat(key + "_g"), PlayerPrefs.GetFloat(key + "_b"), PlayerPrefs.GetFloat(key + "_a"));
	}

	public static void SetColor(string key, Color color)
	{
		PlayerPrefs.SetFloat(key + "_r", color.r); PlayerPrefs.SetFloat(key + "_g", color.g);
		PlayerPrefs.SetFloat(key + "_b", color.b); PlayerPrefs.SetFloat(key + "_a", color.a);
	}
}
