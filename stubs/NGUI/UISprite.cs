// Stands in for NGUI's UISprite: a widget that shows one sprite of an atlas.
public class UISprite : UIWidget
{
    public UIAtlas atlas;
    public string spriteName;

    // NGUI recomputes the texture coordinates of the current sprite; there is no texture here.
    public void UpdateUVs(bool force)
    {
    }
}
