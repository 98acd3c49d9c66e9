/*
 * Receives POIs during an import and writes them into a SQL map object store inside one
 * transaction. beginImport opens the transaction, importPoi saves and counts each POI, and
 * endImport closes the transaction and prints the total. With a null store every call does
 * nothing.
 */
using System;

namespace valderen.mapobject.importer
{
    [Serializable()]
    public class SqlMapObjectStoreImportHandler : java.lang.ObjectJava, IImportHandler
    {

        public valderen.mapobject.store.SqlMapObjectStore mSqlMapObjectStore;

    	public int count = 0;

        public SqlMapObjectStoreImportHandler(valderen.mapobject.store.SqlMapObjectStore sqlMapObjectStore) : base()
    	{
    		mSqlMapObjectStore = sqlMapObjectStore;
    	}

    	public virtual valderen.mapobject.store.SqlMapObjectStore getMapObjectStore()
    	{
    		return mSqlMapObjectStore;
    	}

    	public virtual void beginImport()
    	{
    		if (mSqlMapObjectStore != null)
    		{
    			mSqlMapObjectStore.beginTransaction();
    		}
    	}

        public virtual void importPoi(Poi poi)
    	{
    		if (mSqlMapObjectStore != null)
    		{
    			try
    			{
    				mSqlMapObjectStore.saveOrUpdateMapObject(poi, false);
    				count++;
    				// Prints progress once per 100,000 saved POIs, e.g. count 200000 prints "
    				// 200k".
    				if (count % 100000 == 0)
    				{
    					System.SystemJava.out2.print(" " + (count / 1000) + "k");
    				}
    			}
    			catch (System.Exception e)
    			{
    				// A failed save is logged and not counted, and the import goes on with the
    				// next POI.
    				System.ExceptionEx.printStackTrace(e);
    			}
    		}
    	}

    	public virtual void endImport()
    	{
    		if (mSqlMapObjectStore != null)
    		{
    			mSqlMapObjectStore.endTransaction();
    			System.SystemJava.out2.println("imported pois: " + count);
    		}
    	}
    }
}
