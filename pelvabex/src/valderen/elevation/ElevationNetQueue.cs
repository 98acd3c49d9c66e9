/*
 * Queues elevation tiles for loading and loads them when run. addTileInQueue adds a tile unless it
 * is already queued, then hands this object to the executor. run walks a copy of the queue,
 * fetches each tile's bytes through the subclass's IElevationModel methods, removes the tile and
 * reports it. The queue, size counter and break flag are static, so all instances share them, yet
 * each lock is taken on the instance. breakAll empties the queue and raises the flag that stops a
 * running pass.
 */
using shared.valderen.elevation;
using System;
using pelvabex.util;
using shared.valderen.util;

namespace valderen.elevation
{

   public class ElevationNetQueue : java.lang.ObjectJava, java.lang.Runnable
   {
       public static int mSize = 0;
       public static VectorNS<ElevationTile> mQueue = new VectorNS<ElevationTile>();
       public static bool mBreak = false;

       public virtual bool hasToLoad()
       {
           return !(mQueue.isEmpty());
       }

       public virtual bool breakTile(string fn)
       {
           bool ret;
           lock (this)
           {
	       // True only if a queued tile equal to the probe built from fn was removed;
	       // ElevationTile decides what counts as equal.
	       ret = mQueue.removeElement(new ElevationTile(-1, -1, fn));
           }
	   return ret;
       }

       public virtual void breakAll()
       {
	   lock (this)
	   {
	       this.breakAll(false);
	   }
       }
       public virtual void breakAll(bool hardbreak)
       {
	   lock (this)
	   {
	       mQueue.removeAllElements();
	       // processTilesInQueue checks this before each tile; the pass that sees it clears it and
	       // stops.
	       mBreak = true;
	       if (hardbreak)
	       {
		   pelvabex.io.HttpConnectionEx.mBreak = true;
	       }
	   }
       }

	   public virtual void run()
	   {
	       processTilesInQueue();
	   }

       public virtual void processTilesInQueue()
       {
           VectorNS<ElevationTile> remaining = null;

	   lock (this)
	   {
	       // Works on a copy so the slow loads below run outside the lock while other threads add
	       // or remove tiles.
	       remaining = (VectorNS<ElevationTile>)mQueue.clone();
	   }

           int sizeR = remaining.size();
           for (int i = 0; i < sizeR; i++)
	   {
	       if (mBreak)
	       {
		   mBreak = false;
		   break;
	       }
	       ElevationTile tile = remaining.elementAt(i);

               // check for networkretrieval?
               byte[] data = null;
               try
	       {
                   if (this is IElevationModel)
		   {
                       data = ((IElevationModel)this).getTileData(tile.mPath);
		   }
	       }
	       catch (java.lang.InterruptedException)
	       {
		   mQueue.removeAllElements(); // clear queue
		   break; // break out of loop
	       }
	       catch (System.Exception e)
	       {
		   shared.valderen.util.Log.logErrorNoUi("ELEVATIONMAP processItemsInQueue Laden fehlgeschlagen", e);
		   ExceptionEx.printStackTrace(e);
	       }

               tile.mElevationData = data;

               // With no data and network retrieval off, the whole pass ends and this tile stays
               // queued. With retrieval on, the tile's path gets an ERROR prefix, and the tile is
               // still removed and reported.
               if (data == null)
	       {
                   if (!((IElevationModel)this).isNetworkRetrievalEnabled())
		   {
                           break;
		   }
                   tile.mPath = "ERROR " + tile.mPath;
	       }

               if (tile != null) // information about elevation changed (data loaded)
	       {
		   lock (this)
		   {
		       mQueue.removeElement(tile);
		   }
		   mSize--;
                   if (this is IElevationModel)
		   {
                       ((IElevationModel)this).onNotifyTile(tile);
		   }
	       }
	   }
       }

       public virtual void addTileInQueue(ElevationTile newElement)
       {
	   lock (this)
	   {
               // A duplicate is not queued twice, but the executor call below happens on every
               // call.
               if (!(mQueue.contains(newElement)))
	       {
		   mSize++;
                   mQueue.addElement(newElement);
	       }
	   }
           // pelvabex.util.Executor to queue the loading
	   global::pelvabex.util.Executor.exec((java.lang.Runnable)this, pelvabex.util.ExecutorId.ELEVATION, 0, false);
       }
   }

}
