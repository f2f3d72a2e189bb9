/*
 * Gives generated classes a readable ToString listing each public instance property as Name=value,
 * e.g. {A=1, B=x}.
 */
using System.Reflection;
using System.Text;

namespace System.Linq.Dynamic {
	public abstract class DynamicClass {
		public override string ToString() {
			PropertyInfo[] properties = this.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance);
			StringBuilder sb = new StringBuilder();
			sb.Append("{");
			for (int i = 0; i < properties.Length; i++) {
				// The separator goes before every property except the first.
				if (i > 0) sb.Append(", ");
				sb.Append(properties[i].Name);
				sb.Append("=");
				sb.Append(properties[i].GetValue(this, null));
			}
			sb.Append("}");
			return sb.ToString();
		}
	}
}
