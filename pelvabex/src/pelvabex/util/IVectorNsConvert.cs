/*
 * Returns the contents as a VectorNS of another reference element type.
 */
namespace pelvabex.util {

	public interface IVectorNsConvert {
		VectorNS<TNew> toType<TNew>()
			where TNew : class;
	}
}
