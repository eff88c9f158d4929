/*
 * Declares InterGoods, a class in the InterMsg namespace that has no members.
 */
namespace InterMsg
{
    public class InterGoods
    {
    }
}
