/*
 * Two static tables mapping reply strings to numbers, shared by all code.
 */
using System.Collections.Generic;

namespace Apex
{
    class ReplyKeys
    {
        internal static Dictionary<string, int> PrimaryKeys;
        internal static Dictionary<string, int> SecondaryKeys;
    }
}
