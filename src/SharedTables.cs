/// <summary>
/// Holds one shared static string-to-int map, null until something assigns it.
/// </summary>
internal class SharedTables
{
    internal static global::System.Collections.Generic.Dictionary<string, int> NameIndex;
}
