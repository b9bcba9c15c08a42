/// <summary>
/// Cache_State class.
/// </summary>
/// <remarks>
/// Auto-generated class.
/// </remarks>
public partial class Cache_State {
}
