/*
 * Declares an empty UnityChannelTangle class in the purchasing security namespace.
 */
namespace UnityEngine.Purchasing.Security
{
    public class UnityChannelTangle
    {
    }
}
