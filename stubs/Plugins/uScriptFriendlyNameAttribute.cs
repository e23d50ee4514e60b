// Stands in for uScript's FriendlyName attribute (visual scripting plug-in), as uScript.FriendlyName: the same
// attribute as the global spelling.
namespace uScript
{
    public class FriendlyNameAttribute : global::FriendlyNameAttribute
    {
        public FriendlyNameAttribute(string name, string description) : base(name, description)
        {
        }
    }
}
