/// <summary>
/// Mutable value type holding two public int fields, First and Second.
/// </summary>
struct IntPair
{
    public int First;
    public int Second;
}
