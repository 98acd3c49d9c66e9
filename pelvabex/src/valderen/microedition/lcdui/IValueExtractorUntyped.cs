/*
 * Declares one method that turns an object input into an object result.
 */
namespace valderen.microedition.lcdui
{
	public interface IValueExtractorUntyped
	{
		object extractValueUntyped(object input);
	}
}
