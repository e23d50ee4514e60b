using System;
using System.Collections.Generic;
using System.Text.Json;
using LitJson;
using UnityEngine;

// Loads the balancing data (app settings, cookbooks, recipes) from the json files in Resources/Balancing and caches it.
public static class BalancingDataProvider
{
    public const string AppSettingsPath = "Balancing/AppSettings";
    public const string CookbooksPath = "Balancing/Cookbooks";
    public const string RecipesPath = "Balancing/Recipes/";

    private static readonly BalancingDataSerializer s_Serializer = new BalancingDataSerializer();

    private static AppSettingsData s_AppSettings;
    private static CookbooksData s_Cookbooks;
    /// <summary>
    /// Only successful loads are cached, so a failing name is loaded again on every call.
    /// </summary>
    private static Dictionary<string, RecipeBalancingData> s_Recipes = new Dictionary<string, RecipeBalancingData>();

    /// <summary>
    /// A replacement set by SetReplacementSettingsWithVersionCheck takes precedence, because the
    /// file is only read while s_Cookbooks is null.
    /// </summary>
    public static CookbooksData GetCookbooks()
    {
        if (s_Cookbooks == null)
        {
            CookbooksData cookbooks;
            if (TryLoad(CookbooksPath, out cookbooks))
            {
                // Cookbooks may be null after reading; callers get it as it is.
                Debug.Log("BalancingDataProvider: loaded " + (cookbooks.Cookbooks != null ? cookbooks.Cookbooks.Count : 0) + " cookbooks");
                s_Cookbooks = cookbooks;
            }
            else
            {
                // keep callers working without cookbooks, but try the file again next time
                return new CookbooksData { Cookbooks = new List<CookbookData>() };
            }
        }

        return s_Cookbooks;
    }

    // The balancing data of the recipe with the given file name, null when there is none
    public static RecipeBalancingData GetRecipe(string recipeFileName)
    {
        if (string.IsNullOrEmpty(recipeFileName))
        {
            Debug.LogError("BalancingDataProvider: no recipe name given");
            return null;
        }

        RecipeBalancingData recipe;
        if (s_Recipes.TryGetValue(recipeFileName, out recipe))
        {
            return recipe;
        }

        if (!TryLoad(RecipesPath + recipeFileName, out recipe))
        {
            Debug.LogError("BalancingDataProvider: no balancing data for recipe " + recipeFileName);
            return null;
        }

        Debug.Log("BalancingDataProvider: loaded recipe " + recipeFileName + " (" + recipe.NameId + ")");
        s_Recipes[recipeFileName] = recipe;
        return recipe;
    }

    // The app's shipped settings (app id and version)
    internal static AppSettingsData GetAppSettings()
    {
        if (s_AppSettings == null)
        {
            AppSettingsData settings;
            if (!TryLoad(AppSettingsPath, out settings))
            {
                return new AppSettingsData { AppId = string.Empty, AppVersion = "0.0.0" };
            }
            s_AppSettings = settings;
        }

        return s_AppSettings;
    }

    // Settings downloaded by the app-settings service replace the shipped cookbooks when their parser version is supported
    public static void SetReplacementSettingsWithVersionCheck(JsonData data)
    {
        if (data == null)
        {
            Debug.LogWarning("BalancingDataProvider: no replacement settings, keeping shipped data");
            return;
        }

        string json = data.ToJson();
        string parserVersion = s_Serializer.GetParserVersionFromJsonString(json);

        if (!s_Serializer.IsSupportedVersion(parserVersion))
        {
            Debug.LogWarning("BalancingDataProvider: replacement settings have unsupported parser version " + parserVersion + ", keeping shipped data");
            return;
        }

        CookbooksData replacement;
        try
        {
            replacement = ReadReplacementCookbooks(json);
        }
        catch (Exception e)
        {
            Debug.LogError("BalancingDataProvider: could not read replacement settings: " + e.Message + ", keeping shipped data");
            return;
        }

        // An absent "Cookbooks", or a json null for it, leaves the current cookbooks in place.
        if (replacement == null || replacement.Cookbooks == null)
        {
            Debug.Log("BalancingDataProvider: replacement settings " + parserVersion + " hold no cookbooks, keeping shipped data");
            return;
        }

        Debug.Log("BalancingDataProvider: cookbooks replaced by settings " + parserVersion + " (" + replacement.Cookbooks.Count + " cookbooks)");
        s_Cookbooks = replacement;
    }

    // "Cookbooks" of the settings, as a list of cookbooks or as an object with such a list; null when absent
    private static CookbooksData ReadReplacementCookbooks(string json)
    {
        using (JsonDocument document = JsonDocument.Parse(json))
        {
            JsonElement cookbooks;
            // The root must be an object; an array or value root counts as no cookbooks.
            if (document.RootElement.ValueKind != JsonValueKind.Object
                || !document.RootElement.TryGetProperty("Cookbooks", out cookbooks))
            {
                return null;
            }

            if (cookbooks.ValueKind == JsonValueKind.Object)
            {
                // an object with the list of cookbooks, as the shipped Cookbooks.json holds it
                return s_Serializer.Deserialize<CookbooksData>(cookbooks);
            }

            // Any non-object is read as a list. A string or number throws, and the caller catches
            // it.
            CookbooksData result = new CookbooksData();
            result.Cookbooks = s_Serializer.Deserialize<List<CookbookData>>(cookbooks);
            return result;
        }
    }

    /// <summary>
    /// The path is relative to a Resources folder, without extension, and must name a TextAsset.
    /// </summary>
    private static bool TryLoad<T>(string path, out T result) where T : class
    {
        result = null;

        TextAsset asset = Resources.Load(path) as TextAsset;
        if (asset == null)
        {
            Debug.LogError("BalancingDataProvider: resource not found: " + path);
            return false;
        }

        return s_Serializer.TryDeserialize(asset.text, path, out result);
    }
}
