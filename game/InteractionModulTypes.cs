// Kind of interaction module a recipe action puts on a kitchen object (None: the default module of a placed object).
public enum InteractionModulTypes
{
    /// <summary>
    /// Compared by value in GameObjectMgr.TryGetInteractionModul.
    /// </summary>
    None,
    SingleTab,
    DragAndDrop,
    Draw,
    ButtonInstant,
    Wait
}
