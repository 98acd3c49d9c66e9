/*
 * Converts to a VectorNS of another reference element type.
 */
namespace shared.valderen.util {
    public interface IVectorNsConvert {

       VectorNS<TNew> toType<TNew>() where TNew : class;
    }
}
