using System.Collections.Generic;
using UnityEngine;

// The game scenes the recipes play in, as their scene files would hold them, and what the first scene assigns to
// GameObjectMgr and UIAtlasMgr (Unity's prefabs, patterns, effects, guides and atlases are not here).
//
// Use: Boot(); KitchenScenes.Register();  - fills the managers of the booted game and registers the level builders
// "Kitchen", "Worktop" and "Cooktop", so that the game's own Application.LoadLevel (RecipePart.Start,
// SceneMgr.GoToScene) builds them. BuildKitchen/BuildWorktop/BuildCooktop build one level directly.
//
// Geometry: the boot camera ("MainCamera", orthographic, z -1000) shows 1 world unit per pixel, world (x, y) =
// screen (x - 512, y - 384); a finger's screen point on an object is
// CameraMgr.Instance.GetCameraByTag("MainCamera").WorldToScreenPoint(transform.position). Each level root is tagged
// "GameScene", holds its own "MainCamera" (CameraMgr drops it beside the boot camera) and one SlotContainer "Slots"
// whose WorktopSlotControllers carry the slot ids of Resources/Balancing/Recipes:
// - Kitchen (KitchenStateMgr): Target (the counter) and Cabinet1_01..Cabinet4_01, Freezer_01, Fridge_01, Oven_01,
//   each behind its door: "Doors" holds KitchendDoorController (m_Doors: Cabinet1..4, Freezer, Fridge, Oven, as
//   SetModul indexes them) and KitchenItemLabelController; a door is a DoorController with its closed BoxCollider on
//   layer KitchenDoors (14) in front of its slot, an Animation, a child "Open" (OpenDoorController, the swung-open
//   door's collider, off to the side) and a child "GuideMarker".
// - Worktop (WorktopController): Worktop_01, Worktop_02 and the "Blender" appliance (BlenderAnimationController).
// - Cooktop (CooktopController): Cooktop_01, Cooktop_02 and the stove's "Buttons" (ButtonStateController; the
//   SingleTab module's ButtonInteractionControl names "ButtonMainTabed").
// Kitchen object prefabs, named as GameObjectMgr.GetKitchenObjectPrefabName gives them: "Ingredient", "Tool",
// "Dish", "DishTool"; "Board" and "BambooMat" (dishes drawn on as cuts: two slices, one slice adjustment a stroke)
// and "Milk" (a fill with a MeshRenderer). Each has an ItemAssetController with one UISprite "Base" (sprite
// "<AssetId>_Base[_On|_Off]") and a BoxCollider; dishes have a SlotContainer child "Slots" (slot "Content", tool slot
// "Tool" holding a tool, renamed "Dish_<id>_..." when placed) and an FX slot "Steam". Tools: the whisk of "Dish"
// (MixerStirController, ToolContoller, clip "Stir"), the knife of "Board" (clip "Cut"), the hands of "BambooMat"
// (clip "Roll").
// Interaction modules: one prefab per InteractionModulTypes (None is the plain IInteractionModul). Draw patterns
// "pattern_cut|knead|stir|roll|redvelvetcake_spread|lasagnasauce_spread" (DrawModul picks what a stroke does by the
// name: stirring, the cake's or the sauce's spread, else a cut): DrawInteractionControl with two vertical lines
// (x -40 and +40 from the dish), each with the points "Point_0" (y +60) and "Point_1" (y -60), SphereColliders, tool
// clips "Cut"/"Roll"/"Stir"; slices "slice_board_sliced_0/1". Guides for DragAndDrop and SingleTab: a TabGuide per
// SlotSize and a DragAndDropGuide (child "Marker" tagged "GuideMarker"), with "Off" replacements. Effects:
// "FX_Disappear_Swipe_<SlotSize>", "FX_Cooked", "FX_Baked", "FX_Sliced", "FX_Stir" (a ParticleSystem child). Atlases
// "Dishes", "Ingredients", "Tools" with every sprite the recipes' objects ask for, and the fill material "Milk".
public static class KitchenScenes
{
	/// <summary>
	/// BuildKitchen relies on this order: the first four entries form the top row, and m_Doors is
	/// filled in the same order.
	/// </summary>
	public static readonly string[] KitchenDoors = { "Cabinet1", "Cabinet2", "Cabinet3", "Cabinet4", "Freezer", "Fridge", "Oven" };
	public static readonly string[] Patterns = { "pattern_cut", "pattern_knead", "pattern_stir", "pattern_roll", "pattern_redvelvetcake_spread", "pattern_lasagnasauce_spread" };

	public static void Register()
	{
		EngineHost.LevelBuilders["Kitchen"] = () => BuildKitchen();
		EngineHost.LevelBuilders["Worktop"] = () => BuildWorktop();
		EngineHost.LevelBuilders["Cooktop"] = () => BuildCooktop();
		// Without a booted game FillManagers returns at once; the level builders fill the managers
		// later through LevelRoot.
		FillManagers();
	}

	// ------------------------------------------------------------------ managers

	// Fills GameObjectMgr and UIAtlasMgr once (when the game is booted).
	public static void FillManagers()
	{
		GameObjectMgr objects = GameObjectMgr.Instance;
		// Null means no game is booted. A non-empty Prefabs list means an earlier call already
		// filled everything, atlases included, so a second call adds no duplicates.
		if (objects == null || objects.Prefabs.Count > 0)
		{
			return;
		}

		foreach (string type in new[] { "Ingredient", "Tool" })
		{
			// Plain objects get a 100×100 collider; dishes get 200×200.
			objects.Prefabs.Add(KitchenObject(type, new Vector3(100f, 100f, 10f)));
		}
		objects.Prefabs.Add(Dish("Dish", "Whisk", "Stir"));
		objects.Prefabs.Add(Dish("DishTool", "Whisk", "Stir"));
		objects.Prefabs.Add(SlicedDish("Board", "Knife", "Cut"));
		objects.Prefabs.Add(SlicedDish("BambooMat", "Hands", "Roll"));
		GameObject milk = KitchenObject("Milk", new Vector3(100f, 100f, 10f));
		// Milk's fill is a MeshRenderer on a child, registered with the asset controller beside
		// its "Base" sprite.
		milk.GetComponent<ItemAssetController>().MeshRenderers.Add(Child("Fill", milk.transform, Vector3.zero).AddComponent<MeshRenderer>());
		objects.Prefabs.Add(milk);

		foreach (string pattern in Patterns)
		{
			// The tool clip comes from the pattern name: "cut" gives Cut, "roll" gives Roll, and
			// everything else (knead, stir, both spreads) gives Stir.
			objects.Patterns.Add(Pattern(pattern, pattern.Contains("cut") ? "Cut" : pattern.Contains("roll") ? "Roll" : "Stir"));
		}
		for (int i = 0; i < 2; i++)
		{
			// This adds "slice_board_sliced_0" and "slice_board_sliced_1", each with an Animation.
			GameObject slices = EngineHost.NewPrefab("slice_board_sliced_" + i);
			slices.AddComponent<Animation>();
			objects.SlicesPrefabs.Add(slices);
		}
		// There is one swipe-out effect per SlotSize, plus the cooking effects; each effect
		// carries its ParticleSystem on a child.
		foreach (string fx in new[] { "FX_Disappear_Swipe_Small", "FX_Disappear_Swipe_Medium", "FX_Disappear_Swipe_Large", "FX_Cooked", "FX_Baked", "FX_Sliced", "FX_Stir" })
		{
			GameObject effect = EngineHost.NewPrefab(fx);
			Child("Particles", effect.transform, Vector3.zero).AddComponent<ParticleSystem>();
			objects.CookingEffects.Add(effect);
		}

		// There is one entry per InteractionModulTypes value; None gets the plain base module.
		objects.InteractionModules.Add(Modul<IInteractionModul>(InteractionModulTypes.None));
		objects.InteractionModules.Add(Modul<DragAndDropModul>(InteractionModulTypes.DragAndDrop));
		objects.InteractionModules.Add(Modul<DrawModul>(InteractionModulTypes.Draw));
		InteractionModulData tab = Modul<ButtonTabModul>(InteractionModulTypes.SingleTab);
		// The SingleTab control calls ButtonMainTabed by name on ButtonStateController, the
		// component of the cooktop's "Buttons".
		var control = tab.InteractionModul.gameObject.AddComponent<ButtonInteractionControl>();
		control.ScriptToCall = "ButtonStateController";
		control.MethodToCall = "ButtonMainTabed";
		((ButtonTabModul)tab.InteractionModul).m_InteractionControl = control;
		objects.InteractionModules.Add(tab);
		objects.InteractionModules.Add(Modul<ButtonInstantModul>(InteractionModulTypes.ButtonInstant));
		objects.InteractionModules.Add(Modul<WaitModul>(InteractionModulTypes.Wait));

		objects.InteractionGuides.Add(Guides(InteractionModulTypes.DragAndDrop));
		objects.InteractionGuides.Add(Guides(InteractionModulTypes.SingleTab));
		objects.BaseClips.Add(new AnimationClip("Fill_2", 0.5f));

		// Atlases are filled behind the same guard, so this runs once per booted game.
		FillAtlases();
	}

	// One atlas per AtlasId of the recipes, holding the sprite names SetModel asks for; the fill material of "Milk".
	private static void FillAtlases()
	{
		UIAtlasMgr atlases = UIAtlasMgr.Instance;
		var byName = new Dictionary<string, UIAtlas>();
		// This reads the recipes RecipeMgr already holds; a recipe without balancing data adds
		// nothing.
		foreach (Recipe recipe in RecipeMgr.m_Recipes)
		{
			if (recipe.m_BalancingData == null) continue;
			foreach (RecipePartBalancingData part in recipe.m_BalancingData.Parts)
			{
				var objects = new List<KitchenObjectBalancingData>();
				// This collects every object a part can show: the initial object of each scene
				// position, and the end object of every module of every action.
				foreach (ScenePositionBalancingData pos in part.ScenePositions) objects.Add(pos.InitialObject);
				foreach (RecipeStepBalancingData step in part.Steps)
					foreach (RecipeActionBalancingData action in step.Actions)
						foreach (InteractionModulBalancingData modul in action.Moduls) objects.Add(modul.EndObject);

				foreach (KitchenObjectBalancingData kob in objects)
				{
					UIAtlas atlas;
					// Each AtlasId gets one atlas, made the first time it is seen and reused after
					// that.
					if (!byName.TryGetValue(kob.AtlasId, out atlas))
					{
						atlas = EngineHost.NewPrefab(kob.AtlasId).AddComponent<UIAtlas>();
						byName[kob.AtlasId] = atlas;
						atlases.GameAtlases.Add(atlas);
					}
					// Only the states "On" and "Off" add a suffix. An AssetId "Egg" gives
					// "Egg_Base_On" in state "On", but "Egg_Base" in state "Base" or any other
					// state.
					string sprite = kob.AssetId + "_Base" + (kob.State == "On" || kob.State == "Off" ? "_" + kob.State : "");
					// Objects share sprites, so each name is added once.
					if (!atlas.spriteNames.Contains(sprite)) atlas.spriteNames.Add(sprite);
				}
			}
		}
		atlases.Materials.Add(new Material("Milk", "_Color", "_Rotation"));
	}

	private static GameObject Child(string name, Transform parent, Vector3 localPosition)
	{
		GameObject go = BootScene.NewObject(name, parent);
		go.transform.localPosition = localPosition;
		return go;
	}

	private static WorktopSlotController Slot(string name, Transform parent, Vector3 localPosition, bool toolSlot)
	{
		var slot = Child(name, parent, localPosition).AddComponent<WorktopSlotController>();
		slot.m_IsToolSlot = toolSlot;
		return slot;
	}

	private static UISprite Sprite(string name, Transform parent, string spriteName)
	{
		// At z -1 the sprite sits in front of its parent.
		var sprite = Child(name, parent, new Vector3(0f, 0f, -1f)).AddComponent<UISprite>();
		sprite.spriteName = spriteName;
		return sprite;
	}

	// A kitchen object: ItemAssetController with the sprite "Base" and a BoxCollider (ColliderSizeMgr grows it).
	private static GameObject KitchenObject(string name, Vector3 colliderSize)
	{
		GameObject prefab = EngineHost.NewPrefab(name);
		var asset = prefab.AddComponent<ItemAssetController>();
		asset.AssetSprites.Add(Sprite("Base", prefab.transform, string.Empty));
		asset.SizeType = SlotSize.Medium;
		prefab.AddComponent<BoxCollider>().size = colliderSize;
		return prefab;
	}

	// A tool lying in a dish's tool slot: its asset data as the scene sets it, an Animation with its clip.
	private static GameObject Tool(string assetId, Transform slot, string clip)
	{
		GameObject tool = Child(assetId, slot, Vector3.zero);
		var asset = tool.AddComponent<ItemAssetController>();
		asset.KitchenObjectData = new KitchenObjectBalancingData { ObjectId = 91, AssetId = assetId, AtlasId = "Tools", State = "Base", Type = KitchenObjectType.Tool, StartAnimationName = string.Empty };
		asset.AssetSprites.Add(Sprite("Base", tool.transform, assetId + "_Base"));
		var anim = tool.AddComponent<Animation>();
		anim.AddClip(new AnimationClip(clip, 0.5f), clip);
		// The clip is only registered; the tool does not play it when it starts.
		anim.playAutomatically = false;
		tool.AddComponent<ToolContoller>().m_AssetController = asset;
		return tool;
	}

	private static GameObject Dish(string name, string toolName, string toolClip)
	{
		GameObject prefab = KitchenObject(name, new Vector3(200f, 200f, 10f));
		GameObject slots = Child("Slots", prefab.transform, new Vector3(0f, 0f, -10f));
		Slot("Content", slots.transform, Vector3.zero, false);
		// The tool slot sits 150 to the right of the content slot. Both slots lie under "Slots" at
		// z -10, in front of the dish.
		WorktopSlotController toolSlot = Slot("Tool", slots.transform, new Vector3(150f, 0f, 0f), true);
		slots.AddComponent<SlotContainer>();
		prefab.GetComponent<ItemAssetController>().FXSlots.Add(Slot("Steam", prefab.transform, new Vector3(0f, 80f, -5f), false));
		GameObject tool = Tool(toolName, toolSlot.transform, toolClip);
		// The whisk also switches between its start sprite "<tool>_Base" and "<tool>_Turned".
		var stir = tool.AddComponent<MixerStirController>();
		stir.m_StartSprites.Add(tool.GetComponent<ItemAssetController>().AssetSprites[0]);
		stir.m_StartSpriteName = toolName + "_Base";
		stir.m_AlternativeSpriteName = toolName + "_Turned";
		return prefab;
	}

	// A dish drawn on as a cut (the board, the bamboo mat): its tool in its tool slot and two slices, one slice
	// adjustment per stroke, moved and swapped by the strokes.
	private static GameObject SlicedDish(string name, string toolName, string toolClip)
	{
		GameObject prefab = KitchenObject(name, new Vector3(200f, 200f, 10f));
		GameObject slots = Child("Slots", prefab.transform, new Vector3(0f, 0f, -10f));
		Slot("Content", slots.transform, Vector3.zero, false);
		// The layout matches Dish, but this tool gets no MixerStirController.
		Tool(toolName, Slot("Tool", slots.transform, new Vector3(150f, 0f, 0f), true).transform, toolClip);
		slots.AddComponent<SlotContainer>();
		var asset = prefab.GetComponent<ItemAssetController>();
		asset.FXSlots.Add(Slot("Steam", prefab.transform, new Vector3(0f, 80f, -5f), false));
		// Slice i (1 or 2) uses the sprite "<dish>_Base_Slice<i>" and targets x = -30·i: slice 1
		// goes to -30, slice 2 to -60, both at z -1. Each definition holds exactly one adjustment.
		for (int i = 1; i <= 2; i++)
		{
			UISprite slice = Sprite("Slice" + i, prefab.transform, name + "_Base_Slice" + i);
			var adjust = new SliceAdjustment { TransformToAdjust = slice.transform, ReplaceSprite = true, ChangeTransform = true, TargetPosition = new Vector3(-30f * i, 0f, -1f) };
			var definition = new SliceAdjustmentDefinition();
			definition.AdjustmentsPerStep.Add(adjust);
			asset.SliceInteractionAdjustments.Add(definition);
		}
		return prefab;
	}

	private static InteractionModulData Modul<T>(InteractionModulTypes type) where T : IInteractionModul
	{
		// Each module is its own prefab named "Modul_<type>", for example "Modul_Draw".
		T modul = EngineHost.NewPrefab("Modul_" + type).AddComponent<T>();
		return new InteractionModulData { ModulType = type, InteractionModul = modul };
	}

	private static GameObject Pattern(string name, string toolClip)
	{
		GameObject prefab = EngineHost.NewPrefab(name);
		var control = prefab.AddComponent<DrawInteractionControl>();
		control.ToolAnimationName = toolClip;
		control.InteractionDirection = DrawInteractionBaseDirection.Vertical;
		control.ToleranceTimeGood = 2f;
		control.ToleranceTimeBad = 4f;
		control.LineParticlePrefab = EngineHost.NewPrefab("LineParticle").AddComponent<TrailRenderer>();
		var lines = new List<LineDefinition>();
		for (int i = 0; i < 2; i++)
		{
			// -40 + 80·i gives x -40 and +40. At z -20 the lines lie in front of the dish.
			GameObject line = Child("Line_" + i, prefab.transform, new Vector3(-40f + 80f * i, 0f, -20f));
			Child("Hand", line.transform, Vector3.zero);
			var points = new List<Transform>();
			for (int p = 0; p < 2; p++)
			{
				// 60 - 120·p gives y +60 and -60, so each line spans 120 units from top to bottom.
				// The point colliders have radius 20.
				GameObject point = Child("Point_" + p, line.transform, new Vector3(0f, 60f - 120f * p, 0f));
				point.AddComponent<SphereCollider>().radius = 20f;
				points.Add(point.transform);
			}
			lines.Add(new LineDefinition { LineTransform = line.transform, PointsToHit = points.ToArray() });
		}
		control.LinesToDraw = lines.ToArray();
		return prefab;
	}

	private static IInteractionGuide Guide<T>(string name, SlotSize size) where T : IInteractionGuide
	{
		GameObject prefab = EngineHost.NewPrefab(name);
		GameObject marker = Child("Marker", prefab.transform, new Vector3(0f, 40f, 0f));
		marker.tag = "GuideMarker";
		marker.AddComponent<UISprite>().spriteName = "GuideMarker";
		T guide = prefab.AddComponent<T>();
		var tab = guide as TabGuide;
		// Only TabGuide takes a size; the size passed for a DragAndDropGuide is not used.
		if (tab != null) tab.SizeType = size;
		return guide;
	}

	private static InteractionGuideData Guides(InteractionModulTypes type)
	{
		var data = new InteractionGuideData { ModulType = type, InteractionGuides = new List<IInteractionGuide>(), ReplacementInteractionGuides = new List<IInteractionGuide>() };
		// The empty variant fills InteractionGuides and "_Off" fills the replacements. Each list
		// gets the Small, Medium and Large TabGuides, then one DragAndDropGuide, four in all (for
		// example "TabGuide_SingleTab_Large_Off").
		foreach (string variant in new[] { "", "_Off" })
		{
			List<IInteractionGuide> list = variant.Length == 0 ? data.InteractionGuides : data.ReplacementInteractionGuides;
			foreach (SlotSize size in new[] { SlotSize.Small, SlotSize.Medium, SlotSize.Large })
			{
				list.Add(Guide<TabGuide>("TabGuide_" + type + "_" + size + variant, size));
			}
			list.Add(Guide<DragAndDropGuide>("DragAndDropGuide_" + type + variant, SlotSize.Medium));
		}
		return data;
	}

	// ------------------------------------------------------------------ levels

	private static GameObject LevelRoot(string name)
	{
		// Every builder calls FillManagers, so a level built directly still finds prefabs and
		// atlases.
		FillManagers();
		GameObject root = BootScene.NewObject(name, null);
		root.SetActive(false);
		root.tag = "GameScene";
		// The level's own camera sits at z -1000, as the boot camera does.
		GameObject camera = Child("MainCamera", root.transform, new Vector3(0f, 0f, -1000f));
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return root;
	}

	private static SlotContainer Slots(Transform root, Dictionary<string, Vector3> slots)
	{
		GameObject container = Child("Slots", root, Vector3.zero);
		foreach (KeyValuePair<string, Vector3> slot in slots)
		{
			Slot(slot.Key, container.transform, slot.Value, false);
		}
		return container.AddComponent<SlotContainer>();
	}

	public static KitchenStateMgr BuildKitchen()
	{
		GameObject root = LevelRoot("Kitchen");
		var kitchen = root.AddComponent<KitchenStateMgr>();

		// cabinets above, freezer, fridge and oven below, the counter on the right
		var positions = new Dictionary<string, Vector3>();
		for (int i = 0; i < KitchenDoors.Length; i++)
		{
			// Indexes 0–3 (cabinets) form the top row at y 220, at x -375, -125, 125 and 375.
			// Indexes 4–6 (freezer, fridge, oven) form the bottom row at y -150, at x -375, -125
			// and 125. The counter takes the free bottom-right place at 375.
			positions[KitchenDoors[i] + "_01"] = i < 4 ? new Vector3(-375f + 250f * i, 220f, 0f) : new Vector3(-375f + 250f * (i - 4), -150f, 0f);
		}
		positions["Target"] = new Vector3(375f, -150f, 0f);
		Slots(root.transform, positions);

		GameObject doors = Child("Doors", root.transform, Vector3.zero);
		var doorController = doors.AddComponent<KitchendDoorController>();
		doorController.m_Doors = new List<DoorController>();
		foreach (string name in KitchenDoors)
		{
			// Each door sits 100 in front of its slot (z -100), so from the camera its collider
			// lies before the slot.
			GameObject door = Child(name + "Door", doors.transform, positions[name + "_01"] + new Vector3(0f, 0f, -100f));
			door.layer = LayerMask.NameToLayer("KitchenDoors");
			var ctrl = door.AddComponent<DoorController>();
			ctrl.m_CloseCollider = door.AddComponent<BoxCollider>();
			// The 220×220 closed collider covers the slot. The open collider is a 10-wide strip
			// 115 to the right and starts disabled.
			ctrl.m_CloseCollider.size = new Vector3(220f, 220f, 10f);
			ctrl.m_DoorAnim = door.AddComponent<Animation>();
			GameObject open = Child("Open", door.transform, new Vector3(115f, 0f, 0f));
			open.layer = door.layer;
			ctrl.m_OpenDoorCtrl = open.AddComponent<OpenDoorController>();
			ctrl.m_OpenDoorCtrl.m_DoorController = ctrl;
			ctrl.m_OpenDoorCtrl.m_OpenCollider = open.AddComponent<BoxCollider>();
			ctrl.m_OpenDoorCtrl.m_OpenCollider.size = new Vector3(10f, 220f, 10f);
			ctrl.m_OpenDoorCtrl.m_OpenCollider.enabled = false;
			ctrl.m_GuideMarker = Child("GuideMarker", door.transform, new Vector3(0f, 0f, -10f));
			ctrl.m_GuideMarker.AddComponent<UISprite>().spriteName = "GuideMarker";
			doorController.m_Doors.Add(ctrl);
		}

		var label = doors.AddComponent<KitchenItemLabelController>();
		label.m_LabelGameObject = Child("ItemLabel", doors.transform, new Vector3(0f, 300f, -300f));
		label.m_LabelText = label.m_LabelGameObject.AddComponent<UILabel>();
		label.m_Sprite = Child("Background", label.m_LabelGameObject.transform, Vector3.zero).AddComponent<UISprite>();
		// The label text and background start fully transparent, and the label object starts
		// inactive.
		label.m_LabelText.color = new Color(1f, 1f, 1f, 0f);
		label.m_Sprite.color = new Color(1f, 1f, 1f, 0f);
		label.m_FadeTime = 0.5f;
		label.m_TimeUntilFadeOut = 1f;
		label.m_LabelGameObject.SetActiveRecursively(false);

		root.SetActive(true);
		return kitchen;
	}

	private static Dictionary<string, Vector3> TwoSlots(string prefix)
	{
		// Worktop and cooktop share these places: "_01" at (-200, -100) and "_02" at (250, -100).
		return new Dictionary<string, Vector3> { { prefix + "_01", new Vector3(-200f, -100f, 0f) }, { prefix + "_02", new Vector3(250f, -100f, 0f) } };
	}

	public static WorktopController BuildWorktop()
	{
		GameObject root = LevelRoot("Worktop");
		var worktop = root.AddComponent<WorktopController>();
		Slots(root.transform, TwoSlots("Worktop"));
		GameObject blender = Child("Blender", root.transform, new Vector3(-200f, 200f, 0f));
		blender.AddComponent<Animation>().playAutomatically = false;
		blender.AddComponent<BlenderAnimationController>();
		root.SetActive(true);
		return worktop;
	}

	public static CooktopController BuildCooktop()
	{
		GameObject root = LevelRoot("Cooktop");
		var cooktop = root.AddComponent<CooktopController>();
		Slots(root.transform, TwoSlots("Cooktop"));
		GameObject buttons = Child("Buttons", root.transform, new Vector3(0f, 300f, 0f));
		var state = buttons.AddComponent<ButtonStateController>();
		// Both stove buttons start on their "_Off" sprites.
		state.m_MainButton = Sprite("Main", buttons.transform, "Button_Main_Off");
		state.m_LowButton = Sprite("Low", buttons.transform, "Button_Low_Off");
		state.m_ApplianceAnim = buttons.AddComponent<Animation>();
		root.SetActive(true);
		return cooktop;
	}
}
