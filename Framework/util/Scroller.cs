using System;
using System.Collections.Generic;

namespace JalvaTor.Framework.util {

    /// <summary>
    /// One page of a list: Page counts from 0, a PageSize of 0 means the whole list.
    /// </summary>
    public class Scroller<T> {

        public Scroller() {
            RetList = new List<T>();
        }

        public int Page { get; set; }

        public int PageSize { get; set; }

        public int TotalCount { get; set; }

        public IList<T> RetList { get; set; }

        public int PageCount {
            get { return PageSize <= 0 ? 1 : Math.Max(1, (TotalCount + PageSize - 1) / PageSize); }
        }
    }
}
