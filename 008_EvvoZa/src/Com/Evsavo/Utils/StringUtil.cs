/*
 * Static helpers that join strings with a separator and make a compact unique id.
 */
namespace EvvoZa.Com.Evsavo.Utils
{
    using System;
    using System.Collections.Generic;
    using System.Text;

    public class StringUtil
    {
        /// <summary>
        /// Appends the separator after every item but the last, so {"a","b","c"} with "," gives
        /// "a,b,c"; an empty array gives an empty string and a null array throws.
        /// </summary>
        public static string ArrayToString(string[] array, string split)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < array.Length; i++)
            {
                if (i == array.Length - 1)
                    stringBuilder.Append(array[i]);
                else
                    stringBuilder.Append(array[i] + split);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Follows the same joining rule as ArrayToString, but for a List.
        /// </summary>
        public static string ListToString(List<string> list, string split)
        {
            StringBuilder stringBuilder = new StringBuilder();
            for (int i = 0; i < list.Count; i++)
            {
                if (i == list.Count - 1)
                    stringBuilder.Append(list[i]);
                else
                    stringBuilder.Append(list[i] + split);
            }

            return stringBuilder.ToString();
        }

        /// <summary>
        /// Guid.ToString() gives 36 characters including four dashes; removing them leaves 32
        /// lowercase hex digits.
        /// </summary>
        public static string NewGUID()
        {
            return Guid.NewGuid().ToString().Replace("-", "");
        }
    }
}
