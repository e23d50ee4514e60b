// Stands in for LitJson's JsonMapper (not served by the registry here): reads and writes JSON by handing on to System.Text.Json.
using System.Text.Json;
using System.Text.Json.Nodes;

namespace LitJson
{
    public static class JsonMapper
    {
        private static readonly JsonSerializerOptions s_WriteOptions = new JsonSerializerOptions { IncludeFields = true };

        // The JSON text as a JsonData; null for the JSON literal null.
        public static JsonData ToObject(string json)
        {
            JsonDocumentOptions options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };
            return JsonData.Wrap(JsonNode.Parse(json, null, options));
        }

        // An object's public fields and properties as JSON text.
        public static string ToJson(object obj)
        {
            JsonData data = obj as JsonData;
            if (data != null)
            {
                return data.ToJson();
            }
            return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), s_WriteOptions);
        }
    }
}
