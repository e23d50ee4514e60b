/*
 * Persistent scene controller that loads the kitchen and menu levels, routes named menu states and
 * fills the kitchen from balancing scene positions. Awake registers the instance through
 * ClientInfo and keeps its object across level loads. While isInMenu is true, which the menu paths
 * set, no OnSceneLoaded event is raised after a level loads. FillScene places dishes and dish
 * tools first, in repeated passes, because a placed dish can bring its own slot container; other
 * items then go into the slots of every container found afterwards. LoadResult pauses the particle
 * systems under the assigned kitchen controllers before adding the result level.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SceneMgr : MonoBehaviour
{
    public bool MainLoadedOnce;
    public bool isInMenu;
    public bool StartedByCode;

    public bool StartBlurTexture;

    public event Action OnSceneLoaded;
    /// <summary>
    /// Keyed by scene name. LoadMenuLevel refuses a name that is already present, and GoToState
    /// reads the "Cookbook" and "Main" entries.
    /// </summary>
    public Dictionary<string, GameObject> LoadedMenuSceneRoots;

    public CookbookData m_ActualCookbook;


    public WorktopController m_Worktop;
    public CooktopController m_Cooktop;
    public KitchenStateMgr  m_Kitchen;

    public bool RestartByResultScreen;

    public float SceneSwitchDelayInSec = 2.5f;

    public bool ForceNextAction;

    /// <summary>
    /// Stored on ClientInfo rather than in this class, and each Awake overwrites it with the
    /// instance being woken.
    /// </summary>
    public static SceneMgr Instance
    {
        get { return ClientInfo.SceneMgr; }
        set { ClientInfo.SceneMgr = value; }
    }
	void Awake()
	{
		Instance = this;
		DontDestroyOnLoad(Instance.gameObject);
		LoadedMenuSceneRoots = new Dictionary<string, GameObject>();
	}

    public void InitMenu()
    {
        // LoadLevel replaces all loaded scenes with Kitchen, and Main is then added on top of it.
        Application.LoadLevel("Kitchen");
        Application.LoadLevelAdditive("Main");
        isInMenu = true;
        PlayMainMenuMusic();
    }

    public void PlayMainMenuMusic()
    {
        AudioMgr.Instance.PlayMusicLoop("SCC_Mainmenu");
    }

	public void GoToScene(string name)
	{
		Debug.Log("SceneMgr: GoToScene " + name);
		Application.LoadLevel(name);

		// The overlay is hidden for full scene switches; LoadMenuLevel shows it again.
		CoreStateMgr.Instance.Overlay.SetActiveRecursively(false);
	}
	
	public void LoadMenuLevel(string name)
	{
		CoreStateMgr.Instance.Overlay.SetActiveRecursively(true);
		if(LoadedMenuSceneRoots.ContainsKey(name) == false)
		{
			// Setting isInMenu before the load makes OnLevelWasLoaded skip the OnSceneLoaded event
			// for this menu level.
			isInMenu = true;
			Application.LoadLevelAdditive(name);
		}
		else{
			Debug.LogError("Scene already loaded");
		}
	}

    public void GoToState(string state)
    {
        if (state.Equals("RecipeSelection"))
        {
            CookbooksData cookbooksData = BalancingDataProvider.GetCookbooks();

            foreach (var cookbook in cookbooksData.CookbooksPerApp())
            {
                // Contains is case-sensitive here, unlike the RecipeMgr lookups. Every cookbook
                // that lists the current recipe triggers selection and the leave animation, and
                // RecipeMgr.m_ActualRecipe must be set.
                if (cookbook.GetRecipes().RecipeNames.Contains(RecipeMgr.m_ActualRecipe.GetRecipeName()))
                {
                    GameObject cookbookGO;
                    LoadedMenuSceneRoots.TryGetValue("Cookbook", out cookbookGO);
                    cookbookGO.GetComponent<CookbookUIMgr>().ActivateRecipeSelection(cookbook);
                    cookbookGO.GetComponent<CookbookUIMgr>().m_CookbookSelectionAnimCtrl.m_MainAnimation.Play("Leave_Left");
                }
            }

            isInMenu = true;
            PlayMainMenuMusic();
        }

        else if (state.Equals("MainMenu"))
        {
            Application.LoadLevel("Kitchen");
            Application.LoadLevelAdditive("Main");
            isInMenu = true;
            PlayMainMenuMusic();
        }

        else if (state.Equals("MenuOption"))
        {
            Debug.Log("Starte neu");
          GameObject mainGO;
          LoadedMenuSceneRoots.TryGetValue("Main", out mainGO);

          // Without the Main root the method returns before any flag or music changes.
          if (mainGO == null)
          {
              Debug.LogError("Kein Main");
              return;
          }

          mainGO.GetComponent<MainStateMgr>().m_MainAnim.Play("Leave_Right");
            mainGO.GetComponentInChildren<MainMenuAnimationControl>().StartAnimationsInstant();

          StartedByCode = false;
          isInMenu = true;
          PlayMainMenuMusic();
        }
        else
        {
            Debug.LogError("Wrong State");
        }
    }

    private void OnLevelWasLoaded()
    {
        // Unity calls this after each level load, and listeners are told only while not in a menu.
        if (isInMenu == true)
        {
            return;
        }

        if (OnSceneLoaded != null)
        {
            OnSceneLoaded();
        }
    }

  
    internal bool FillScene(List<ScenePositionBalancingData> scenePositions)
    {
		Debug.Log("SceneMgr: FillScene with item cnt: " + scenePositions.Count);

        UnityEngine.Object[] psc = FindObjectsOfType(typeof(SlotContainer));
		
		// inject all cameras into raycast service
		CameraMgr.Instance.AddAllCameras();
        
        // The cameras are registered even when this check fails and the method returns false.
        if(psc == null || psc.Length == 0)
        {
            Debug.LogError("SceneMgr: No GameObject of Type SlotContainer found. Could NOT fill Scene!");
            return false;
        }

		// get dishes, they need special care here
		var dishes = GetAllDishes(scenePositions);

		// The dish count is the recursion budget, which allows one extra pass per dish for chains
		// of dishes nested inside dishes.
		PlaceContainersRecurseively(dishes, new List<SlotContainer>(), dishes.Count);
		psc = FindObjectsOfType(typeof(SlotContainer)); // dishes could add new containers here
		

        foreach (var pos in scenePositions)
        {
			Debug.Log(pos.InitialObject.AssetId);

            if (pos.InitialObject.Type == KitchenObjectType.Dish ||
				pos.InitialObject.Type == KitchenObjectType.DishTool)
            {
				// dishes are already initialized
                continue;
            }

            // An item is placed into every container that has its slot ID, so a slot ID present in
            // two containers yields two instances.
            foreach (SlotContainer transforms in psc)
            {
                Transform tformTarget;

                if (transforms.TryGetSlot(pos.SlotId, out tformTarget))
                {
					// got it: the slot of the current item is available in the current container
                    InitializeDefaultInteractionModule(pos, tformTarget);
                }
            }
			// this item is done
        }

        return true;
    }

    public bool IsSceneKitchenScene()
    {
        // This is a case-insensitive substring match, so any level name containing "kitchen"
        // counts, e.g. "KitchenIntro".
        if (Application.loadedLevelName.ToLower().Contains("kitchen"))
            return true;
        return false;
    }

    public bool IsWorktopScene()
    {
        if (Application.loadedLevelName.ToLower().Contains("worktop"))
            return true;
        return false;
    }

    public bool ContainsGameScene()
    {
        foreach (var item in LoadedMenuSceneRoots.Values)
        {
            if (item.CompareTag("GameScene"))
                return true;
        }
        return false;

    }

	void PlaceContainersRecurseively(Stack<ScenePositionBalancingData> dishesStack,  List<SlotContainer> slotContainers, int recursionDepth)
	{
		// Passes stop once all dishes are placed or the budget drops below zero, and dishes still
		// unplaced then are never instantiated. The first pass is seeded with only the first
		// SlotContainer Unity finds, while FillScene's later loop uses all of them.
		if (dishesStack.Count == 0 || recursionDepth < 0)
			return;

		Stack<ScenePositionBalancingData> notPlacedDishes = new Stack<ScenePositionBalancingData>();

		// init with first container in scene if list is empty
		if (slotContainers.Count == 0)
			slotContainers.Add((SlotContainer) FindObjectOfType(typeof(SlotContainer)));

		// place all dishes possible
		while (dishesStack.Count > 0)
		{
			// get next dish and any dish tool, fill them into the container
			ScenePositionBalancingData pos = dishesStack.Pop();
			bool foundContainer = false;

			// Only containers already known are searched, so a dish whose slot is inside a dish
			// not yet placed has to wait. Example: with scene order [tray, cup in tray], the cup
			// is popped first and deferred; the tray is placed and its container recorded, and the
			// next pass places the cup.
			foreach (var container in slotContainers)
			{
				Transform tformTarget = null;

                if (container.TryGetSlot(pos.SlotId, out tformTarget))
                {
					// fill dish into container
					// initialize it's containre slot if exists
					var placedModule = InitializeDefaultInteractionModule(pos, tformTarget);
					// Registering the new container here lets later dishes in the same pass use
					// it.
					if (placedModule.m_ContainingSlotContainer != null)
						slotContainers.Add(placedModule.m_ContainingSlotContainer);
					foundContainer = true;
					break;
				}
			}

			if (!foundContainer)
			{
				// push it on stack down here because we still have items in this dishes-stack and will 
				// visit it on next recursion step
				notPlacedDishes.Push(pos);
			}
		}

		// recure deeper and search for additional containers within dishes
		PlaceContainersRecurseively(notPlacedDishes, slotContainers, recursionDepth - 1);
	}

	Stack<ScenePositionBalancingData> GetAllDishes(List<ScenePositionBalancingData> scenePositions)
	{
		Stack<ScenePositionBalancingData> result = new Stack<ScenePositionBalancingData>();

		// Pushing in list order means the first pass pops dishes in reverse scene-position order.
		foreach (var pos in scenePositions)
			if (pos.InitialObject.Type == KitchenObjectType.Dish ||
				pos.InitialObject.Type == KitchenObjectType.DishTool)
				result.Push(pos);
				
		return result;
	}

    private static IInteractionModul InitializeDefaultInteractionModule(
		    ScenePositionBalancingData pos,
		    Transform t)
    {
		string prefabName = GameObjectMgr.GetKitchenObjectPrefabName(pos.InitialObject);
		Debug.Log("SceneMgr: InstanciatePrefab " + prefabName);

  	    IInteractionModul defaultInteractionModule;
        IInteractionModul instancedModule = null;
        // Each item gets a fresh copy of the default module of type None, parented to the slot
        // with an identity local transform so that it sits exactly at the slot.
        if (GameObjectMgr.Instance.TryGetInteractionModul(InteractionModulTypes.None, out defaultInteractionModule))
        {
            instancedModule = Instantiate(defaultInteractionModule) as IInteractionModul;
            instancedModule.transform.parent = t;
            instancedModule.transform.localScale = new Vector3(1, 1, 1);
            instancedModule.transform.localPosition = Vector3.zero;
            instancedModule.transform.localRotation = Quaternion.identity;
            instancedModule.m_ContainedSlot = t.GetComponent<WorktopSlotController>();
        }
        else
        {
            Debug.LogError("Interaction Module not found: " + pos.SlotId);
        }

        // The item prefab is instantiated beneath the module, so moving the module moves the item.
        var instancedObject = GameObjectMgr.Instance.InstanciatePrefab(
				prefabName, GameObjectMgr.GetKitchenObjectName(pos.InitialObject.ObjectId),
				instancedModule.transform);
        
		GameObjectMgr.SetKitchenObjectLayer(instancedObject, pos.InitialObject);

        ItemAssetController iac = instancedObject.GetComponent<ItemAssetController>();
        if (iac != null)
        {
            iac.SetModel(pos.InitialObject, instancedModule.BalancingData, Color.white);
            instancedModule.m_AssetController = iac;
            iac.transform.localScale = new Vector3(1, 1, 1);
        }

		// search for child slot container
        SlotContainer slotContainer = instancedObject.GetComponentInChildren<SlotContainer>();
		// A slot container inside the item is renamed from the item's data and stored on the
		// module; this is how PlaceContainersRecurseively finds containers inside placed dishes.
		if (slotContainer != null) {
			slotContainer.SetSlotNames(pos.InitialObject);
            instancedModule.m_ContainingSlotContainer = slotContainer;
		}

        return instancedModule;
    }

    public void LoadResult()
    {
        // Each controller is optional; particles are paused, not stopped, before the Result level
        // is added on top of the current scene.
        if(m_Worktop != null) 
        { 
            var particlesWorkTop = m_Worktop.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particlesWorkTop)
	        {
                item.Pause(); 
	        }
           
        }


        if(m_Cooktop != null) 
        {
            var particlesCookTop = m_Cooktop.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particlesCookTop)
	        {
                item.Pause(); 
	        }
        }

        if(m_Kitchen != null) 
        {
            var particlesKitchen = m_Kitchen.GetComponentsInChildren<ParticleSystem>();
            foreach (var item in particlesKitchen)
	        {
                item.Pause(); 
	        }
        }


        Application.LoadLevelAdditive("Result");
    }
}
