/*
 * Declares InterMount, a class in the InterMsg namespace that has no members.
 */
namespace InterMsg
{
    public class InterMount
    {
    }
}
