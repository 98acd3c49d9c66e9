/*
 * Object vector over the shared generic VectorNS whose clone copies the full backing array and
 * element count into a new vector of equal capacity.
 */
namespace pelvabex
{
	namespace util
	{
		public class VectorNS : shared.valderen.util.VectorNS<object>
		{
			public VectorNS(int s) : base(s)
			{
			}

			public VectorNS() : base()
			{
			}

			public VectorNS(object[] elements) : base(elements)
			{
			}

			public override object clone()
			{
                VectorNS v = new VectorNS(new object[this.mData.elementData.Length]);
                v.mData.elementCount = this.mData.elementCount;
				System.SystemJava.arraycopy(this.mData.elementData, 0, v.mData.elementData, 0, this.mData.elementData.Length);
				return v;
			}
		} //class
	} //package
} //package
