/*
 * Declares DecimalFormat and NumberFormat, each holding only a parameterless constructor.
 */
namespace java.text {
	public class DecimalFormat {
		public DecimalFormat() {
		}
	}

	public class NumberFormat {
		public NumberFormat() {
		}
	}
}
