/*
 * Holds a single integer status value, for a status reply.
 */
namespace GARTATRO.WS.Exclude
{
    public class MyJsonStatus
    {
        public int Status { get; set; }
    }
}
