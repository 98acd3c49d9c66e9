/*
 * Stores each item state string as its own text file in folderUrl, using the UTF8 encoding name.
 * Reads and writes both find the file through getFullFileUrl. A missing file or null data reads
 * back as null. Any other failure is rethrown inside a RuntimeException.
 */
using shared.valderen.io;
using shared.valderen;
using shared.valderen.log;
using FileIo = pelvabex.io.FileIo;


namespace shared.valderen.microedition.lcdui
{
public class ItemStateStorageDirectory : java.lang.ObjectJava, ItemStateStorage
{
	public const string encoding = "UTF8";
	public string folderUrl;

	public ItemStateStorageDirectory(string folderUrl)
	{
		this.folderUrl = folderUrl;
	}

	public virtual string getItemState(string stateId)
	{
		try
		{
			string fullUrl = getFullFileUrl(stateId);

			if (!FileIo.existsDirect(fullUrl))
			{
				return null;
			}

			var areaData = FileIo.getFileData(fullUrl);

			if (areaData == null)
			{
				return null;
			}

			return java.lang.StringJava.createString(areaData, encoding);
		}
		catch (System.Exception e)
		{
			ValderenLogger.error("Getting state failed! " + stateId);
			throw new java.lang.RuntimeException(e);
		}
	}

	public virtual void setItemState(string stateId, string state)
	{
		try
		{
			// The folder is created on every write, so the first save into a new folder does not
			// fail.
			FileIo.createDirectoryRecursive(folderUrl);
			FileIo.data2File(System.StringEx.getBytes(state, encoding), getFullFileUrl(stateId));
		}
		catch (System.Exception e)
		{
			throw new java.lang.RuntimeException(e);
		}
	}

	public virtual string getFullFileUrl(string stateId)
	{
        // The id "map" becomes the file name map.state.txt, joined to folderUrl; the id is used
        // unescaped.
        return FileIo.combinePath(folderUrl, stateId + ".state.txt");
	}
}
}
