/*
 * Extracts a result of one reference type from an input of another reference type.
 */
using valderen.util;
using pelvabex.util;

namespace valderen.microedition.lcdui {

	public interface ValueExtractor<InputType, ResultType> where InputType : class where ResultType : class {
		ResultType extractValue(InputType input);
	}

}
