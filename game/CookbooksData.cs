using System.Collections.Generic;

// All cookbooks of the balancing data, for every app.
public class CookbooksData
{
    /// <summary>
    /// Cookbooks of every app, unfiltered; may be null.
    /// </summary>
    public List<CookbookData> Cookbooks;

    // The cookbooks of the running app
    public List<CookbookData> CookbooksPerApp()
    {
        List<CookbookData> result = new List<CookbookData>();

        if (Cookbooks == null)
        {
            return result;
        }

        string appId = MultiAppMgr.GetMultiAppData().AppId;

        foreach (CookbookData cookbook in Cookbooks)
        {
            if (cookbook != null && cookbook.AppId == appId)
            {
                result.Add(cookbook);
            }
        }

        return result;
    }
}
