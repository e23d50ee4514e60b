// Stands in for uScript's SocketState attribute (visual scripting plug-in), as uScript.SocketState: the same
// attribute as the global spelling.
namespace uScript
{
    public class SocketStateAttribute : global::SocketStateAttribute
    {
        public SocketStateAttribute(bool visible, bool locked) : base(visible, locked)
        {
        }
    }
}
