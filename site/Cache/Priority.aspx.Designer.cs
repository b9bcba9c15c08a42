/// <summary>
/// Cache_Priority class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class Cache_Priority {
}
