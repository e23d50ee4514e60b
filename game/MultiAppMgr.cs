using UnityEngine;

// Tells which app of the family is running, from the app's shipped settings.
public static class MultiAppMgr
{
    private static MultiAppData s_MultiAppData;

    public static MultiAppData GetMultiAppData()
    {
        // Built once and cached, so settings are read only on the first call.
        if (s_MultiAppData == null)
        {
            AppSettingsData settings = BalancingDataProvider.GetAppSettings();

            s_MultiAppData = new MultiAppData();
            s_MultiAppData.AppId = settings.AppId ?? string.Empty;

            Debug.Log("MultiAppMgr: AppId " + s_MultiAppData.AppId);
        }

        return s_MultiAppData;
    }
}
