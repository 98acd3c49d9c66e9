/*
 * Writes each imported POI into a SqlMapObjectStore inside one transaction, which beginImport
 * opens and endImport closes. With a null store, every call does nothing.
 */
using java.io;
using shared.valderen.mapobject.store;
namespace shared.valderen.mapobject.importer
{ 
public class SqlMapObjectStoreImportHandler : java.lang.ObjectJava, IImportHandler
{
  
  public int count;
  
  public SqlMapObjectStore mSqlMapObjectStore;

  public SqlMapObjectStoreImportHandler(SqlMapObjectStore sqlMapObjectStore)
  {
    this.mSqlMapObjectStore = sqlMapObjectStore;
  }
  
  public virtual SqlMapObjectStore getMapObjectStore()
  {
    return this.mSqlMapObjectStore;
  }

  public virtual void beginImport()
  {
    if(this.mSqlMapObjectStore != null)
    {
      this.mSqlMapObjectStore.beginTransaction();
    }
  }

  public virtual void importPoi(Poi poi)
  {
    if(this.mSqlMapObjectStore != null)
    {
      try {
        // A failed save is printed and skipped, so the import goes on and count only counts saved
        // POIs.
        this.mSqlMapObjectStore.saveOrUpdateMapObject(poi, false);
        count++;
        // Prints progress every 100000 saves, e.g. " 300k" after 300000.
        if (count % 100000 == 0)
          System.SystemJava.out2.print(" " + (count/1000) +"k");
      }
      catch (System.Exception ex) {
        System.ExceptionEx.printStackTrace(ex);
      }
    }
  }

  public virtual void endImport()
  {
    if(this.mSqlMapObjectStore != null)
    {
        this.mSqlMapObjectStore.endTransaction();
      System.SystemJava.out2.println("imported pois: " + count);
    }
  }
}
}
