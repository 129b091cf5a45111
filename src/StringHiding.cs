// Stand-in for the program's own string-hiding routine: it decodes nothing and returns the text as written.
namespace Obsalin;

public static class StringHiding
{
    public static string SERT(this string text)
    {
        return text;
    }
}
