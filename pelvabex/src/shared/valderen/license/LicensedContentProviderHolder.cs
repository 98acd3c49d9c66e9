using shared.valderen.util;
using shared.valderen.web.dto;

namespace shared.valderen.license
{
	/// <summary>
	/// Hands a request the ids of the contents the user holds licences for, from the provider the
	/// licence side registers; with no provider the request keeps what it has.
	/// </summary>
	public class LicensedContentProviderHolder : java.lang.ObjectJava
	{
		public static IFunction0<string[]> mProvider;

		public static void setProvider(IFunction0<string[]> provider)
		{
			mProvider = provider;
		}

		public static void requestApplyLicensedContents(object query)
		{
			IDtoWithLicensedContents dto = query as IDtoWithLicensedContents;
			IFunction0<string[]> provider = mProvider;
			if (dto != null && provider != null)
			{
				dto.setLicensedContents(provider.getValue());
			}
		}
	}
}
