// Stands in for NGUI's UILabel: a widget that shows a text in a font.
public class UILabel : UIWidget
{
    public string text = "";
    public UIFont font;
}
