using System;
using System.Windows.Forms;
using System.Collections;
using System.Globalization;
using System.Security.Cryptography;
using System.Collections.Generic;

namespace Ralridex
{
    /// <summary>
    /// <para>The class that provides the IndexOf service searching the child-string
    /// within the main-string and returns the index of the child-string within the main-string.
    /// Searching is case sensitive unless stated otherwise.
    /// </para>
    /// </summary>
    class InqFastString
    {
        /// <summary>
        /// Determines if the first string stats with the second string
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <returns>true if the hay stack starts with the needle, otherwise false</returns>
        public static bool InqStartsWith(string str_in, string str_find)
        {
            int find_size = str_find.Length;
            int string_in_size = str_in.Length;

            if (string_in_size != 0 && find_size != 0 && string_in_size >= find_size)
            {
                for (int b = 0; find_size != b; ++b)
                    if (str_in[b] != str_find[b])
                        goto _EXIT_POINT;			// not the same string
                return true;
            }
            _EXIT_POINT:
            return false;
        }

        /// <summary>
        /// Determines the index of a string within another string
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <returns>index to hay stack where the string is found. -1 if not found</returns>
        public static int InqIndexOf(string str_in, string str_find)
        {
            int text_in_size = str_in.Length;
            int find_size = str_find.Length;
            if (find_size == 0) return 0;
            if (text_in_size != 0)
            {
                int find_begin = text_in_size - find_size; // where the find string(pattern) word ends
                int i = 0;	// for loop varaible
                int f = 0;	// for loop varaible
                char c = str_find[0]; // finding 1st character in string(pattern)
                --i;

                _BEGIN_FIND_WORD:
                ++i;
                do
                {
                    if (str_in[i] == c)
                        goto _FOUND_1ST_CHARACTER; // cosidered 1st character found
                    ++i;
                } while (i != text_in_size);
                return -1;

                _FOUND_1ST_CHARACTER:
                if (i < 0 || i > find_begin)
                    return -1;	// not found

                for (f = 1; f != find_size; ++f)
                    if (str_in[i + f] != str_find[f])
                        goto _BEGIN_FIND_WORD;	// not the same string
                return i;
            }
            else return -1;
        }

        /// <summary>
        /// Determines the index of a string within another string from a given point
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <param name="begin">index to start from</param>
        /// <returns>index to hay stack where the string is found. -1 if not found</returns>
        public static int InqIndexOf(string str_in, string str_find, int begin)
        {
            int text_in_size = str_in.Length;
            int find_size = str_find.Length;
            if (text_in_size < find_size || begin >= text_in_size || find_size == 0)
                return -1;					// not found

            int i = 0;	// for loop varaible
            int j = 0;	// for loop varaible
            char c = str_find[0];
            --i;
            i += begin;

            _B:
            ++i;
            do
            {
                if (str_in[i] == c)
                    goto _1ST;
                ++i;
            } while (i != text_in_size);
            return -1;

            _1ST:
            if (i < 0 || i + find_size > text_in_size)
                return -1;	// not found

            for (j = 1; j != find_size; ++j)
                if (str_in[i + j] != str_find[j])
                    goto _B;	// not the same string
            return i;
        }

        /// <summary>
        /// Determines the index of a string within another string from a given point
        /// within a length limit
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <param name="begin">index to start from</param>
        /// <param name="len">Length to consider to be finding</param>
        /// <returns>absolute index to hay stack where the string is found. -1 if not found</returns>
        public static int InqIndexOf(string str_in, string str_find, int begin, int len)
        {
            int text_in_size = str_in.Length;
            int find_size = str_find.Length;
            if (text_in_size < find_size || begin + len >= text_in_size || find_size == 0)
                return -1;					// not found

            text_in_size = begin + len;

            int i = 0;	// for loop varaible
            int j = 0;	// for loop varaible
            char c = str_find[0];
            --i;
            i += begin;

            _B:
            ++i;
            do
            {
                if (str_in[i] == c)
                    goto _1ST;
                ++i;
            } while (i < text_in_size);
            return -1;

            _1ST:
            if (i < 0 || i + find_size > text_in_size)
                return -1;	// not found

            for (j = 1; j < find_size; ++j)
                if (str_in[i + j] != str_find[j])
                    goto _B;	// not the same string
            return i;
        }

        /// <summary>
        /// Determines the index of a string within another string (case unsensitive)
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <returns>absolute index to hay stack where the string is found. -1 if not found</returns>
        public static int InqIndexOfCaseUnsensitive(string str_in, string str_find)
        {
            int text_in_size = str_in.Length;
            int find_size = str_find.Length;
            if (text_in_size < find_size || text_in_size == 0 || find_size == 0)
                return -1;					// not found

            int i = 0;	// for loop varaible
            int j = 0;	// for loop varaible
            char c1 = InqToUpper(str_find[0]);
            char c2 = str_find[0];
            --i;

            _B:
            ++i;
            do
            {
                if (str_in[i] == c2 || InqToUpper(str_in[i]) == c1)
                    goto _1ST;
                ++i;
            } while (i < text_in_size);
            return -1;

            _1ST:
            if (i < 0 || i + find_size > text_in_size)
                return -1;	// not found

            for (j = 1; j < find_size; ++j)
                if (InqToUpper(str_in[i + j]) != InqToUpper(str_find[j]))
                    goto _B;	// not the same string
            return i;
        }

        /// <summary>
        /// Determines the last index of a string within another string
        /// </summary>
        /// <param name="str_in">Hay Stack</param>
        /// <param name="str_find">Needle</param>
        /// <returns>index to hay stack where the string is found. -1 if not found</returns>
        public static int InqLastIndexOf(string str_in, string str_find)
        {
            int last_found_index = -1;
            int text_in_size = str_in.Length;
            int find_size = str_find.Length;
            if (text_in_size == 0 || text_in_size < find_size)
            {
                if (find_size == 0) return 0;
                return -1;
            }
            if (find_size == 0) return text_in_size - 1;

            int i = 0;	// for loop varaible
            int f = 0;	// for loop varaible
            char c;
            c = str_find[0]; // finding 1st character in string(pattern)
            --i;

            _BEGIN_FIND_WORD:
            ++i;
            do
            {
                if (str_in[i] == c)
                    goto _FOUND_1ST_CHARACTER; // cosidered 1st character found
                ++i;
            } while (i != text_in_size);
            return last_found_index;

            _FOUND_1ST_CHARACTER:
            if (i < 0 || i + find_size > text_in_size)
                return last_found_index;	// not found

            for (f = 1; f != find_size; ++f)
                if (str_in[i + f] != str_find[f])
                    goto _BEGIN_FIND_WORD;	// not the same string
            last_found_index = i;
            if (i + 1 == text_in_size)
                return last_found_index;
            goto _BEGIN_FIND_WORD;
        }

        /// <summary>
        /// A more efficient ToUpper
        /// </summary>
        public static string InqToUpper(string s)
        {
            int j = s.Length;
            char[] ch = new char[j];

            int i = 0;
            while (i != j)
            {
                char ch_temp = s[i];
                if (ch_temp >= 'a' && ch_temp <= 'z')
                {
                    ch[i] = (char)(ch_temp - 32);
                    ++i;
                }
                else if (ch_temp < 256)
                {
                    ch[i] = ch_temp;
                    ++i;
                }
                else
                {
                    ch[i] = textInfo.ToUpper(ch_temp);
                    ++i;
                }
            }
            return new string(ch);
        }

        /// <summary>
        /// A more efficient ToLower
        /// </summary>
        public static string InqToLower(string s)
        {
            int j = s.Length;
            char[] ch = new char[j];

            while (j != 0)
            {
                --j;
                char ch_temp = s[j];
                if (ch_temp >= 'A' && ch_temp <= 'Z')
                    ch[j] = (char)(ch_temp + 32);
                else if (ch_temp < 256)
                    ch[j] = ch_temp;
                else
                    ch[j] = textInfo.ToLower(ch_temp);
            }
            return new string(ch);
        }

        private static char InqToUpper(char c)
        {
            if (c >= 'a' && c <= 'z')
                return (char)(c - 32);
            if (c < 256) return c;
            return textInfo.ToUpper(c);
        }
        private static TextInfo textInfo = CultureInfo.CurrentCulture.TextInfo;
    }
}
