/*
 * Holds a single integer status, for returning a ping result.
 */
namespace GARTATRO.WS.Exclude
{
    public class JsonPing
    {
        public int Status { get; set; }
    }
}
