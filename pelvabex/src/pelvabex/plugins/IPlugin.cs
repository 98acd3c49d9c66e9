using System;
using pelvabex.apps.common;
using pelvabex.license;

namespace pelvabex.plugins
{
    public interface IPlugin
    {
        /// <summary>
        /// init and uninit receive the same application object, so a plugin can undo its own setup.
        /// </summary>
        void init(IApplication application);

        void uninit(IApplication application);

        String getName();

        /**
         * if you require a license, return the content-id you require and
         * the necessary status
         * */
        ContentIdAndStatus getRequiredLicense();
    }
}
