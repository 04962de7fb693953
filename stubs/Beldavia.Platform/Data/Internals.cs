// Stand-in for the host platform's typed collection base (Beldavia.Core.Internals) and its
// sequence numbers (Beldavia.Core.Security.Utility.GetNextSequence, kept in the records store).
using System.Collections;
using System.Collections.Generic;
using Beldavia.Platform.Data;

namespace Beldavia.Core.Internals
{
    /// <summary>Tells whether an item is one that a search looks for.</summary>
    public interface IFinder<T>
    {
        bool MatchesCriteria(T obj);
    }

    /// <summary>A list whose subclass decides how items come in; enumerable and searchable.</summary>
    public abstract partial class BeldaviaTypedCollectionBase<T> : IEnumerable<T>
    {
        protected List<T> _internalList = new List<T>();

        public int Count { get { return _internalList.Count; } }
        public T this[int index] { get { return _internalList[index]; } }

        protected abstract bool IsReadOnly();

        /// <summary>The items the finder matches, in list order.</summary>
        public List<T> Find(IFinder<T> finder)
        {
            return _internalList.FindAll(finder.MatchesCriteria);
        }

        public IEnumerator<T> GetEnumerator() { return new List<T>(_internalList).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace Beldavia.Core.Security
{
    public static partial class Utility
    {
        /// <summary>The next value of a named sequence of the records store (1, 2, ...).</summary>
        public static long GetNextSequence(ApplicationUser.ApplicationUser user, string sequenceName)
        {
            return RecordStore.NextSequence(sequenceName);
        }
    }
}
