/*
 * Exposes the .NET generic List under the java.util namespace, adding nothing.
 */
namespace java.util
{
		public class List<ElemType> : System.Collections.Generic.List<ElemType>
		{
			public List()
				: base()
			{
			}
		}
}
