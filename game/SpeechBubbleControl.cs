using UnityEngine;

/// <summary>
/// A speech bubble of Sara: the label its text goes into.
/// </summary>
public class SpeechBubbleControl : MonoBehaviour
{
	public UILabel BubbleContent;

	private void Awake()
	{
		// Uses the first active UILabel on this object or its children.
		if (BubbleContent == null)
		{
			BubbleContent = GetComponentInChildren<UILabel>();
		}
	}
}
