using System.Linq.Expressions;
using System.Reflection.Emit;

namespace System.Linq.Dynamic {
}
