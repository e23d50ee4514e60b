/*
 * Reads AppVersion from the app settings, splits it on dots and stores the string and its first
 * three numbers in static fields, which hold their defaults until ParseVersionNumber runs.
 */
using UnityEngine;

// The app's version, parsed from the app's shipped settings ("AppVersion": "major.minor.build").
public static class Version
{
    public static string m_VersionString = "0.0.0";
    public static int m_Major;
    public static int m_Minor;
    public static int m_Build;

    public static void ParseVersionNumber()
    {
        string versionString = BalancingDataProvider.GetAppSettings().AppVersion;

        if (string.IsNullOrEmpty(versionString))
        {
            Debug.LogError("Version: no app version in the app settings");
            // An empty version falls back to "0.0.0", so all three numbers become 0.
            versionString = "0.0.0";
        }

        string[] parts = versionString.Split('.');
        int[] numbers = new int[3];

        // Missing parts stay 0 and parts past the third are ignored: "1.4" gives 1, 4, 0; "2.x.7"
        // gives 2, 0, 7 and logs an error.
        for (int i = 0; i < numbers.Length && i < parts.Length; i++)
        {
            if (!int.TryParse(parts[i], out numbers[i]))
            {
                Debug.LogError("Version: can't read part " + i + " of version " + versionString);
                numbers[i] = 0;
            }
        }

        m_VersionString = versionString;
        m_Major = numbers[0];
        m_Minor = numbers[1];
        m_Build = numbers[2];

        Debug.Log("Version: " + m_VersionString + " (major " + m_Major + ", minor " + m_Minor + ", build " + m_Build + ")");
    }
}
