/*
 * Holds one sort key: the selector expression and its direction.
 */
using System.Linq.Expressions;

namespace System.Linq.Dynamic {
    class DynamicOrdering {
		public Expression Selector;
		public bool Ascending;
	}
}
