// Stand-in for the product's registration check, which can't be had here. It always refuses:
// this copy stays unregistered whatever is stored, typed or set.
namespace Montage
{
    public static class Registration
    {
        public static bool IsRegistered()
        {
            return false;
        }
    }
}
