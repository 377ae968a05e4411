using SimpleJson;

public static class DictionaryExtensions
{
    /// <summary>
    /// The value stored under key, or null when the node has no such key.
    /// </summary>
    public static object GetValue(JSONNode node, string key)
    {
        object value;
        node.TryGetValue(key, out value);
        return value;
    }
}
