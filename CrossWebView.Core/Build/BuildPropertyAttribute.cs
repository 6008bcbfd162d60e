/*
 * Assembly-level attribute carrying one name and value pair; an assembly may carry several.
 */
namespace CrossWebView.Core.Build;

[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
public class BuildPropertyAttribute(string name, string value) : Attribute
{
    public string Name { get; } = name;
    public string Value { get; } = value;
}
