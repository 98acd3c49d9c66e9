/*
 * Wraps the URL of a file whose content is to be shared, and returns it through getContentFileUrl.
 */
namespace shared.valderen.services
{
	public class SharedContent : java.lang.ObjectJava
	{
		public string contentFileUrl;

		public SharedContent(string contentFileUrl)
		{
			this.contentFileUrl = contentFileUrl;
		}

		public virtual string getContentFileUrl()
		{
			return contentFileUrl;
		}

	}

}
