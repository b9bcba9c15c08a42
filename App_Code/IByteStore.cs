/// <summary>
/// Disposable byte store: reads by index through out, writes through ref.
/// </summary>
interface IByteStore : System.IDisposable
{
    void ReadByte(int index, out byte value);
    void WriteByte(int index, ref byte value);
}
