/*
 * Wraps .NET Base64 conversion. Malformed text throws FormatException and null input throws
 * ArgumentNullException.
 */
using System;
using shared.valderen.util;

namespace valderen.util {
    public class Base64EncoderCsharp : IBase64Encoder {
        public string convertToBase64String(byte[] data) {
            return Convert.ToBase64String(data);
        }

        public byte[] convertFromBase64String(string base64) {
            return Convert.FromBase64String(base64);
        }
    }
}
