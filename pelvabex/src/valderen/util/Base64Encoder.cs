/*
 * Wraps the framework's Base64 conversion behind IBase64Encoder, turning byte arrays into Base64
 * text and back.
 */
using System;
using valderen.util;
using shared.valderen.util;

/**
 * Base64 Encoder / Decoder
 */
namespace valderen.util
{
    public class Base64Encoder: IBase64Encoder
    {
        public String convertToBase64String(byte[] data)
        {
            return Convert.ToBase64String(data);
        }

        public byte[] convertFromBase64String(String base64)
        {
            // Throws FormatException when the text is not valid Base64.
            return Convert.FromBase64String(base64);
        }
    }
}
