/*
 * Base for importers: importPois wraps the subclass's processStream between beginImport and
 * endImport on the handler, and does nothing if either argument is null.
 */
using java.io;
using shared.valderen.mapobject.importer;

namespace valderen.mapobject.importer
{
	public abstract class Importer : java.lang.ObjectJava
	{
		public abstract void processStream(InputStream inputStream, IImportHandler importHandler);
		
		public virtual void importPois(InputStream inputStream, IImportHandler importHandler)
		{
			if (importHandler != null && inputStream != null)
			{
				importHandler.beginImport();
				
				processStream(inputStream, importHandler);
				
				importHandler.endImport();
			}
		}
	}
}
