/*
 * A runnable that takes one untyped parameter.
 */
namespace pelvabex.util {
    public interface RunnableWithParams {
        void run(object param);
    }
}
