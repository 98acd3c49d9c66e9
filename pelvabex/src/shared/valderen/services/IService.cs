namespace shared.valderen.services {
    /// <summary>
    /// A named service that can report whether it is active.
    /// </summary>
    public interface IService {

         string getServiceName();

         /** some implementations need specific settings/permissions/states until they are really active. Like mediarecorder needs settings which file to use, might not work in background mode, might have too heavy background-usage statistics, might not be installed completely yet   */
         bool isActive();
    }
}
