// Stands in for JsonUtil, an outside helper the cloud save uses: a list written as {"key":[...]} and read
// back under the same key, on the framework's System.Text.Json.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text.Json;

public static class JsonUtil
{
	public static string CollectionToJsonString<T>(T arr, string jsonKey) where T : IList
	{
		Dictionary<string, object> root = new Dictionary<string, object>();
		root[jsonKey] = arr;
		return JsonSerializer.Serialize(root);
	}

	public static T[] JsonStringToArray<T>(string json, string jsonKey, Func<string, T> parser)
	{
		using (JsonDocument doc = JsonDocument.Parse(json))
		{
			List<T> list = new List<T>();
			foreach (JsonElement e in doc.RootElement.GetProperty(jsonKey).EnumerateArray())
				list.Add(parser(e.ValueKind == JsonValueKind.Number ? e.GetRawText() : e.GetString()));
			return list.ToArray();
		}
	}
}
