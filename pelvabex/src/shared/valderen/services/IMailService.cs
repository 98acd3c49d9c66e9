    /*
     * Service that sends an email through a UI and reports to an IAsyncResult callback.
     */
    using java.lang;
using javax.microedition.lcdui;

namespace shared.valderen.services
{
    public interface IMailService : IService
   {
       void sendEmailUi(object context, IAsyncResult asyncResultCb, string[] to, string subject, string messageText, string[] attachmentsFiles);
   }
}
