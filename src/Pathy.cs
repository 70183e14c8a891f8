/*
 * Joins two or three path pieces with one platform separator, trimming whitespace and extra
 * separators at the join; a null piece returns the other, e.g. 'C:\a\ ' and '\b' give C:\a\b on
 * Windows.
 */
using System.IO;

namespace MCResourcer
{
    public static class Pathy
    {
        public static string Combine(string path1, string path2)
        {
            if (path1 == null) return path2;
            if (path2 == null) return path1;
            return (path1.Trim().TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar + (path2.Trim().TrimStart(Path.DirectorySeparatorChar)));
        }

        public static string Combine(string path1, string path2, string path3)
        {
            return Pathy.Combine(Pathy.Combine(path1, path2), path3);
        }
    }
}
