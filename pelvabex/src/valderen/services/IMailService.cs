/*
 * Opens a mail UI to send a subject, text and attachments, and reports the outcome through
 * IAsyncResult.
 */
using pelvabex.util;

namespace valderen.services {

	public interface IMailService: IService {
		void sendEmailUi(object context,
			IAsyncResult asyncResultCb,
			string[] to,
			string subject,
			string messageText,
			string[] attachmentsFiles);

	}

}
