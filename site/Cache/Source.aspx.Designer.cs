/// <summary>
/// Cache_Source class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class Cache_Source {
}
