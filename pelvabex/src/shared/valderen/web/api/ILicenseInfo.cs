/*
 * Licence web API: searches licence info, connects licences to user tokens and returns an int, and
 * fetches licences by DTO.
 */
using shared.valderen.web.dto;

namespace shared.valderen.web.api {
    public interface ILicenseInfo {
        java.util.Collection<WebLicenseInfoDto> getLicenseInfo(WebLicenseInfoSearchDto searchDto);
        int connectLicensesToUserTokens(ConnectToUsertokenDto licensesAndUserTokens);
        java.util.Collection<LicenseDto> getLicense(GetLicenseDto dto);
    }
}
