/*
 * Carries a license string, its license-info object and an optional error message as a plain data
 * object with getters and setters. The no-argument constructor leaves all three null; the other
 * sets license and info but not the error.
 */
namespace valderen.web.dto
{
 public class LicenseDto : java.lang.ObjectJava
 {
   public string license;
   public WebLicenseInfoDto licenseInfo;
   public string errorInfo;

   public LicenseDto(WebLicenseInfoDto licenseInfo, string license)
   {
     this.license = license;
     this.licenseInfo = licenseInfo;
   }

   public LicenseDto()
   {
   }

   public virtual string getErrorInfo()
   {
     return errorInfo;
   }

   public virtual void setErrorInfo(string errorInfo)
   {
     this.errorInfo = errorInfo;
   }

   public virtual string getLicense()
   {
     return license;
   }

   public virtual void setLicense(string license)
   {
     this.license = license;
   }

   public virtual WebLicenseInfoDto getLicenseInfo()
   {
     return licenseInfo;
   }

   public virtual void setLicenseInfo(WebLicenseInfoDto licenseInfo)
   {
     this.licenseInfo = licenseInfo;
   }
 }
}
