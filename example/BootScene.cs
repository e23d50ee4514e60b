// The host's part of the game's first scene: Unity would load it from the scene file, which is not here.
// It creates the boot objects with the fields the scene sets, then wakes them as loading the scene would.
using System.Collections.Generic;
using UnityEngine;

public static class BootScene
{
	public static GameObject NewObject(string name, Transform parent)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		return go;
	}

	public static Animation NewAnimation(string name, Transform parent)
	{
		return NewObject(name, parent).AddComponent<Animation>();
	}

	// Builds the first scene and wakes its objects: CoreStateMgr first (it loads or creates the profile
	// that the other managers read), then the others.
	public static CoreStateMgr Create()
	{
		var roots = new List<GameObject>();

		GameObject core = NewObject("CoreStateMgr", null);
		core.SetActive(false);
		roots.Add(core);
		var coreMgr = core.AddComponent<CoreStateMgr>();
		coreMgr.LoadingScreens = new Texture[] { new Texture2D(1024, 768) { name = "Loading_01" }, new Texture2D(1024, 768) { name = "Loading_02" } };
		coreMgr.SceneRoot = NewObject("SceneRoot", core.transform).transform;
		coreMgr.Overlay = NewObject("Overlay", coreMgr.SceneRoot);
		coreMgr.LoadingAnimation = NewObject("LoadingAnimation", core.transform);
		coreMgr.LoadingAnim = NewAnimation("LoadingAnim", coreMgr.LoadingAnimation.transform);
		foreach (string background in new[] { "Background_Left", "Background_Right" })
		{
			NewObject(background, coreMgr.LoadingAnim.transform).AddComponent<MeshRenderer>().material = new Material(background, "_MainTex");
		}
		coreMgr.LoadingContent = NewObject("LoadingContent", core.transform);
		coreMgr.LoadingText = NewObject("LoadingText", coreMgr.LoadingContent.transform).AddComponent<UILabel>();
		coreMgr.Progressbar = NewObject("Progressbar", coreMgr.LoadingContent.transform).AddComponent<UISlider>();

		GameObject scene = NewObject("SceneMgr", null);
		scene.SetActive(false);
		roots.Add(scene);
		scene.AddComponent<SceneMgr>();

		GameObject cameras = NewObject("Cameras", null);
		cameras.SetActive(false);
		roots.Add(cameras);
		GameObject mainCamera = NewObject("MainCamera", cameras.transform);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.position = new Vector3(0f, 0f, -1000f);
		Camera camera = mainCamera.AddComponent<Camera>();
		cameras.AddComponent<CameraMgr>();

		GameObject audio = NewObject("AudioMgr", null);
		audio.SetActive(false);
		roots.Add(audio);
		var audioMgr = audio.AddComponent<AudioMgr>();
		audioMgr.m_MusicSource = NewObject("Music", audio.transform).AddComponent<AudioSource>();
		audioMgr.m_SoundSource = NewObject("Sound", audio.transform).AddComponent<AudioSource>();
		audioMgr.m_WorkingSource = NewObject("Working", audio.transform).AddComponent<AudioSource>();
		audioMgr.m_Cam = camera;

		GameObject managers = NewObject("Managers", null);
		managers.SetActive(false);
		roots.Add(managers);
		managers.AddComponent<ColliderSizeMgr>();
		managers.AddComponent<GameObjectMgr>();
		managers.AddComponent<UIAtlasMgr>();
		var zOffsets = managers.AddComponent<ZOffsetMgr>();
		foreach (var pair in new Dictionary<string, float> { { "DraggedObject", -600f }, { "InteractionGuides", -550f } })
		{
			zOffsets.ZOffsets.Add(new ZOffsetMgr.ZOffsetByTag { Tag = pair.Key, ZOffset = pair.Value });
		}
		managers.AddComponent<DrawToolController>();
		managers.AddComponent<ExtensionLoader>();

		// kept with the CoreStateMgr object through the level loads
		GameObject fonts = NewObject("Fonts", core.transform);
		var fontMgr = fonts.AddComponent<ReplacementFontManager>();
		fontMgr.FontToReplaceHeader = NewObject("Font_Header", fonts.transform).AddComponent<UIFont>();
		fontMgr.FontToReplaceLabel = NewObject("Font_Label", fonts.transform).AddComponent<UIFont>();
		fontMgr.FontToReplaceText = NewObject("Font_Text", fonts.transform).AddComponent<UIFont>();
		fontMgr.FontAssetProvider = fonts.AddComponent<GenericAssetProvider>();
		// blank placeholder fonts (the art is not here) for the tables with letters outside the Latin fonts
		foreach (string language in new[] { "Russian", "Polish" })
		{
			foreach (string font in new[] { "header", "label", "text" })
			{
				GameObject replacement = EngineHost.NewPrefab(language + "_" + font);
				replacement.AddComponent<UIFont>();
				fontMgr.FontAssetProvider.Assets.Add(replacement);
			}
		}

		GameObject chartboost = NewObject("ChartboostCb", null);
		chartboost.SetActive(false);
		roots.Add(chartboost);
		chartboost.AddComponent<CharboostController>();

		foreach (GameObject root in roots)
		{
			root.SetActive(true);
		}
		return coreMgr;
	}
}
