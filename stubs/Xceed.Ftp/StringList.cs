// Stand-in for the Xceed.Ftp library, written from the project's callers: the list of text lines a
// folder listing returns.
using System.Collections;
using System.Collections.Generic;

namespace Xceed.Ftp
{
    public class StringList : IEnumerable
    {
        private readonly List<string> items = new List<string>();

        public int Count
        {
            get { return items.Count; }
        }

        public string this[int index]
        {
            get { return items[index]; }
        }

        internal void Add(string item)
        {
            items.Add(item);
        }

        public IEnumerator GetEnumerator()
        {
            return items.GetEnumerator();
        }
    }
}
