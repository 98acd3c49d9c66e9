/*
 * Single-method service that shares a SharedContent object.
 */
namespace shared.valderen.services {
    public interface IShareContentService {
        void share(SharedContent content);
    }
}
