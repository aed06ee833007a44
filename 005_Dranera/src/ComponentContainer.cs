using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The REST components the game made, found by the interface or class a caller asks for.
/// </summary>
public class ComponentContainer
{
    private readonly List<object> components = new List<object>();

    public void AddComponent(object component)
    {
        components.Add(component);
    }

    /// <summary>
    /// The first component added that is a T, or null when there is none.
    /// </summary>
    public T GetComponent<T>() where T : class
    {
        return components.OfType<T>().FirstOrDefault();
    }
}
