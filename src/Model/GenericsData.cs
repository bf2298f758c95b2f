/*
 * Collection of model objects keyed by their Code, so lookup, membership tests and removal use a
 * dictionary rather than a list scan; enumeration yields the stored values.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using Prise_de_commande_PRIVIVAN.Model;
using System.Xml.Linq;

namespace Prise_de_commande_PRIVIVAN.Model
{
    public class GenericsData<T> : ICollection<T> where T : ModelBase
    {
        Dictionary<string, T> Data;

        [XmlIgnore]
        public int Count
        {
            get { return Data.Count; }
        }

        public GenericsData()
        {
            Data = new Dictionary<string, T>();
        }

        protected T Get(T model)
        {
            if (model != null && model.Code != null)
            {
                return Get(model.Code);
            }
            return null;
        }

        /// <summary>
        /// Returns null instead of throwing when no item has this code.
        /// </summary>
        protected T Get(string code)
        {
            if (Data.ContainsKey(code))
                return Data[code];
            else
                return null;
        }

        public bool Contains(string code)
        {
            return Data.ContainsKey(code);
        }

        /// <summary>
        /// The setter ignores the key it is given and stores the value under value.Code.
        /// </summary>
        public T this[string code]
        {
            get { return Get(code); }
            set { Add(value); }
        }

        /// <summary>
        /// An object that is not a T becomes null and Add(T) skips it; the result is 1 in every
        /// case.
        /// </summary>
        public int Add(object item)
        {
            T t = item as T;
            if (item != null)
                Add(t);
            return 1;
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// Null items are ignored. A second item with a Code that is already stored makes
        /// Dictionary.Add throw ArgumentException.
        /// </summary>
        public void Add(T item)
        {
            if (item != null)
            {
                Data.Add(item.Code, item);
            }
        }

        public void Clear()
        {
            Data.Clear();
        }

        public bool Contains(T item)
        {
            return item != null && Data.ContainsKey(item.Code);
        }

        public void CopyTo(T[] array, int arrayIndex)
        {
            foreach (var item in this)
            {
                array[arrayIndex++] = item;
            }
        }

        public bool IsReadOnly
        {
            get { return false; }
        }

        /// <summary>
        /// Removes the entry only when the item stored under this Code also has the same Id, so a
        /// different object that shares the code stays in place.
        /// </summary>
        public bool Remove(T item)
        {
            if (Data.ContainsKey(item.Code) && Data[item.Code].Id == item.Id)
            {
                return Data.Remove(item.Code);
            }
            return false;
        }

        public IEnumerator<T> GetEnumerator()
        {
            foreach (var pair in Data)
            {
                yield return pair.Value;
            }
        }
    }
}
