using System;
using System.Collections.Generic;
using System.Text;

namespace zalveRen.Core
{
    public static class Extensions
    {
        /// <summary>
        /// DBNull for a null or empty string, so the value reaches SQL as NULL; otherwise the string.
        /// </summary>
        public static object DbNullIfNullOrEmpty(this string value)
        {
            return string.IsNullOrEmpty(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Puts a space before each capital that follows a lower-case letter, e.g. "EquipmentCode"
        /// gives "Equipment Code". With acronyms preserved, a run of capitals is split only before
        /// its last one when a lower-case letter follows, so "XMLFile" gives "XML File".
        /// </summary>
        public static string AddSpacesToSentence(this string text, bool preserveAcronyms)
        {
            if (string.IsNullOrWhiteSpace(text))
                return string.Empty;
            StringBuilder newText = new StringBuilder(text.Length * 2);
            newText.Append(text[0]);
            for (int i = 1; i < text.Length; i++)
            {
                if (char.IsUpper(text[i]))
                    if ((text[i - 1] != ' ' && !char.IsUpper(text[i - 1])) ||
                        (preserveAcronyms && char.IsUpper(text[i - 1]) &&
                         i < text.Length - 1 && !char.IsUpper(text[i + 1])))
                        newText.Append(' ');
                newText.Append(text[i]);
            }
            return newText.ToString();
        }

        /// <summary>
        /// Moves the item at index to position 0; the items before it shift down by one.
        /// </summary>
        public static void MoveItemAtIndexToFront<T>(this List<T> list, int index)
        {
            list.MoveItemAtIndexToIndex(index, 0);
        }

        /// <summary>
        /// Removes the item at oldIndex and inserts it at newIndex of the shortened list.
        /// </summary>
        public static void MoveItemAtIndexToIndex<T>(this List<T> list, int oldIndex, int newIndex)
        {
            T item = list[oldIndex];
            list.RemoveAt(oldIndex);
            list.Insert(newIndex, item);
        }
    }
}
