/*
 * Exception subclass whose only constructor hands a message string to System.Exception.
 */
using java;

namespace pelvabex.protocol
{
	
	
	public class ProtocolLightWeightException:System.Exception
	{
		public ProtocolLightWeightException(System.String info):base(info)
		{
			
		}
	}
}
