/*
 * Executor job that calls the owner's initMaps with the mode and completion callback given at
 * construction; initMapsAsync queues it.
 */
#region

using System;
using shared.valderen.util;
using pelvabex.map.tree;
using pelvabex.util;
using java.lang;
using java.util;

#endregion

namespace pelvabex.map
{
    public partial class MapManagementDialog
    {
        public class InitMapsRunnable : Runnable
        {
            /// <summary>
            /// initMaps compares this with RELOAD_MAPS_LOCAL. Any other value reloads only when the
            /// stored maps hash differs from the current one.
            /// </summary>
            private int mode;
            private Runnable finished;
            private MapManagementDialog This_xx_MapManagementDialog_0;
            
            public InitMapsRunnable(int mode, Runnable finished, MapManagementDialog This_xx_MapManagementDialog_0)
            {
                this.mode = mode;
                this.finished = finished;
                this.This_xx_MapManagementDialog_0 = This_xx_MapManagementDialog_0;
            }
            
            public virtual void  run()
            {
                // The empty catch means a failure inside initMaps leaves the executor job without
                // an exception and without any log entry.
                try
                {
                    This_xx_MapManagementDialog_0.initMaps(this.mode, this.finished);
                }
                catch (System.Exception)
                {
                }
            }
        }
    }
}
