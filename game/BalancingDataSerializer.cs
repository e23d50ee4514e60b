using System;
using System.Text.Json;
using System.Text.Json.Serialization;
using UnityEngine;

// Reads balancing data from json strings that carry a "_ParserVersion".
internal class BalancingDataSerializer : StringSerializerBase
{
    // Major parser version of the json files this serializer understands
    public const int SupportedMajorVersion = 1;

    /// <summary>
    /// Shared options: public fields are filled, enums accept their names, and comments and
    /// trailing commas in the json are allowed.
    /// </summary>
    private static readonly JsonSerializerOptions s_Options = CreateOptions();

    private static JsonSerializerOptions CreateOptions()
    {
        JsonSerializerOptions options = new JsonSerializerOptions();
        options.IncludeFields = true;
        options.AllowTrailingCommas = true;
        options.ReadCommentHandling = JsonCommentHandling.Skip;
        options.Converters.Add(new JsonStringEnumConverter());
        return options;
    }

    /// <summary>
    /// Only the major part counts: "1.4.2" passes, while "2.0.0" and "v1" fail. parserVersion must
    /// not be null, or Split throws.
    /// </summary>
    public bool IsSupportedVersion(string parserVersion)
    {
        string[] parts = parserVersion.Split('.');
        int major;

        if (parts.Length < 1 || !int.TryParse(parts[0], out major))
        {
            return false;
        }

        return major == SupportedMajorVersion;
    }

    // Deserializes a part of a json document whose parser version was already checked
    public T Deserialize<T>(JsonElement element)
    {
        return element.Deserialize<T>(s_Options);
    }

    // Deserializes the json into T when its parser version is supported, else logs and returns false.
    public bool TryDeserialize<T>(string json, string source, out T result) where T : class
    {
        result = null;

        if (string.IsNullOrEmpty(json))
        {
            Debug.LogError("BalancingDataSerializer: empty json in " + source);
            return false;
        }

        string parserVersion = GetParserVersionFromJsonString(json);
        if (!IsSupportedVersion(parserVersion))
        {
            Debug.LogError("BalancingDataSerializer: unsupported parser version " + parserVersion + " in " + source
                + " (supported: " + SupportedMajorVersion + ".x.x)");
            return false;
        }

        try
        {
            result = JsonSerializer.Deserialize<T>(json, s_Options);
        }
        catch (Exception e)
        {
            Debug.LogError("BalancingDataSerializer: could not read " + source + ": " + e.Message);
            return false;
        }

        if (result == null)
        {
            Debug.LogError("BalancingDataSerializer: no data in " + source);
            return false;
        }

        return true;
    }
}
