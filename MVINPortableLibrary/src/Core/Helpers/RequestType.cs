/*
 * Names five HTTP request kinds, numbered 1 to 5, so a default of zero matches none of them.
 */
namespace Core.Helpers
{
    public enum RequestType
    {
        GetType = 1,
        PostType = 2,
        HeadType = 3,
        PutType = 4,
        DeleteType = 5
    }
}
