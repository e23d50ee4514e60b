// Stands in for uScript's FriendlyName attribute (visual scripting plug-in), global spelling.
using System;

[AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
public class FriendlyNameAttribute : Attribute
{
    public string Name;
    public string Description;

    public FriendlyNameAttribute(string name, string description)
    {
        Name = name;
        Description = description;
    }
}
