/*
 * Lists error codes from 0 to 7, where ERROR_NONE (0) means no failure. The other codes cover
 * failures to connect, a full device, failed downloads, local copies or loads, an invalid file and
 * lack of memory.
 */
namespace AxLoaderNet {
  public enum __MIDL___MIDL_itf_AxLoader_0000_0002 {
    
    ERROR_NONE = 0,
    
    ERROR_UNABLE_TO_CONNECT = 1,
    
    ERROR_DEVICE_IS_FULL = 2,
    
    ERROR_UNABLE_TO_DOWNLOAD = 3,
    
    ERROR_UNABLE_TO_CREATE_LOCAL_COPY = 4,
    
    ERROR_INVALID_FILE = 5,
    
    ERROR_LOAD_FAILED = 6,
    
    ERROR_OUT_OF_MEMORY = 7,
  }
}
