using shared.valderen.crypt;

namespace pelvabex.apps.common
{
	/// <summary>
	/// key creator implementation
	/// </summary>
	public class ApplicationKeyEx : KeyCreator
	{
		/// <summary>
		/// Identifies the application key. This value should be different for different applications.
		/// </summary>
		/// <returns> id of the application key. </returns>
		public static int getKeyId()
		{
			// Each application uses its own id so keys derived for one do not fit another.
			return 2;
		}

		/// <summary>
		/// Generates encryption key.
		/// </summary>
		/// <param name="input"> input. </param>
		/// <returns> encryption key. </returns>
		public static byte[] generate(byte[] input)
		{
			// Padding or trimming first guarantees at least five ints for the masks below.
			input = ensureKeyLength(input);
			int[] localState1 = byte2int(input);
			// Each of the first five words is XORed with a fixed mask; applying the same masks
			// again restores the input.
			localState1[0] = localState1[0]^(-868831494);
			localState1[1] = localState1[1]^(-32479249);
			localState1[2] = localState1[2]^(313429795);
			localState1[3] = localState1[3]^(-1328682344);
			localState1[4] = localState1[4]^(468235168);
			return int2byte(localState1);
		}
    }
}
