/*
 * Web API for licenses that searches license infos, connects licenses to user tokens and returns
 * an int, and fetches licenses.
 */
using valderen.web.dto;
using pelvabex.util;
using java.util;

namespace valderen.web.api
{
	public interface ILicenseInfo
	{
		Collection<WebLicenseInfoDto> getLicenseInfo( WebLicenseInfoSearchDto searchDto );

		int connectLicensesToUserTokens( ConnectToUsertokenDto licensesAndUserTokens );

		Collection<LicenseDto> getLicense( GetLicenseDto dto );
	}
}
