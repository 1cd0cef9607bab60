/*
 * A name and value pair that also acts as a comparer, ordering pairs by Name.
 */
namespace Common
{
    using System;
    using System.Collections.Generic;

    public class NameValuePairType: IComparer<NameValuePairType>
    {
        public string Name { get; set; }
        public object Value { get; set; }



        /// <summary>
        /// Uses culture-sensitive string.CompareTo on Name; a null Name on nvp1 throws
        /// NullReferenceException.
        /// </summary>
        public int Compare(NameValuePairType nvp1, NameValuePairType nvp2)
        {
            return nvp1.Name.CompareTo(nvp2.Name);
        }
    }
}
