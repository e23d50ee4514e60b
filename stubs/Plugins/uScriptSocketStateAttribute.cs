// Stands in for uScript's SocketState attribute (visual scripting plug-in), as uScript.SocketState.
using System;

namespace uScript
{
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
}
