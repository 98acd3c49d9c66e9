/*
 * Lists the loader's states as integer codes from 0 to 7. They cover missing driver or device,
 * needing a password, connected, loading, error, done and waiting for a reset.
 */
namespace AxLoaderNet {
  public enum __MIDL___MIDL_itf_AxLoader_0000_0001 {
    
    STATE_NO_DRIVER = 0,
    
    STATE_NO_DEVICE = 1,
    
    STATE_NEEDS_PASSWORD = 2,
    
    STATE_CONNECTED = 3,
    
    STATE_LOADING = 4,
    
    STATE_ERROR = 5,
    
    STATE_DONE = 6,
    
    STATE_WAIT_FOR_RESET = 7,
  }
}
