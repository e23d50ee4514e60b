using System;
using System.Text.RegularExpressions;
using UnityEngine;

// Base class for classes that serialize to/from json strings
internal class StringSerializerBase
{
    // Extracts parser version string from a json string.
    // If anything goes wrong (e.g., can't find version in json), assume "0.0.0".
    // Json string is expected to have a field similar to:
    //   "_ParserVersion": "1.0.2",
    public string GetParserVersionFromJsonString(string json, string parserVersionPropertyName = "_ParserVersion")
    {
        // Group 1 captures the quoted version, e.g. "1.0.2" from "_ParserVersion": "1.0.2",
        // allowing whitespace around the colon. The property name enters the pattern unescaped.
        Regex regex = new Regex("\\\""+parserVersionPropertyName+"\\\"\\s*:\\s*\\\"(\\d*\\.\\d*\\.\\d*)\\\"");
        string versionString = "0.0.0";
        Match match = regex.Match(json);

        if (match.Groups.Count < 2)
        {
            // Can't find version, assume 0.0.0
            return versionString;
        }

        return match.Groups[1].Value;
    }
}
