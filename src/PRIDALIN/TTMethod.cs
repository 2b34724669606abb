/*
 * Names the HTTP verb passed to NetworkService request calls: GET or POST.
 */
namespace PRIDALIN
{
    public enum TTMethod
    {
        GET = 0,
        POST = 1,
    }
}
