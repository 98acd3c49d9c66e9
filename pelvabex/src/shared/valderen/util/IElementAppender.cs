/*
 * Declares a generic append operation for reference types, returning an int.
 */
namespace shared.valderen.util
{
    public interface IElementAppender<T> where T : class
    {
        int append(T element);
    }
}
