/*
 * Converts byte arrays to Base64 strings and back.
 */
namespace shared.valderen.util {
    public interface IBase64Encoder {

       string convertToBase64String(byte[] data);

       byte[] convertFromBase64String(string base64);
    }
}
