/*
 * Matches non-empty strings made only of printable ASCII, space through tilde.
 */
using System.Text.RegularExpressions;

namespace SydaLin
{
    public static class Validators
    {
        public static Regex ValidPrintableAsciiCharacters = new Regex("^[ -~]+$");
    }
}
