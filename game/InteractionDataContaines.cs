using System.Collections.Generic;
using System;
using LitJson;

// Classes for InteractionModuls

[Serializable]
public class InteractionModulData
{
	//Data only
	public InteractionModulTypes ModulType;

	// this shoudl be filled in at instanciation of Modul
	// client runtime only, should not be serialized to files, since interactionguides are runtime info too
	public IInteractionModul InteractionModul;

	/// <summary>
	/// Leaves InteractionModul null until a modul instance assigns it.
	/// </summary>
	public InteractionModulData()
	{

	}
}

// Classes for InteractionGuides

[Serializable]
public class InteractionGuideData
{
	//Data only
	public InteractionModulTypes ModulType;

	// this should be filled at instanciation of Guide
	// client runtime only, should not be serialized to files, since interactionguides are runtime info too
	public List<IInteractionGuide> InteractionGuides;
	public List<IInteractionGuide> ReplacementInteractionGuides;

	/// <summary>
	/// Both guide lists stay null after construction, so callers must assign them before adding
	/// guides.
	/// </summary>
	public InteractionGuideData()
	{

	}
}
