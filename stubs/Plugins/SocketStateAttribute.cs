// Stands in for uScript's SocketState attribute (visual scripting plug-in), global spelling.
using System;

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class SocketStateAttribute : Attribute
{
    public bool Visible;
    public bool Locked;

    public SocketStateAttribute(bool visible, bool locked)
    {
        Visible = visible;
        Locked = locked;
    }
}
