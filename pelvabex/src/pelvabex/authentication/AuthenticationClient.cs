/*
 * Wraps an authentication REST endpoint. Each public method builds a UrlParameterDto of named
 * parameters and passes it to getSingle on a sub-object of the shared endpoint, named after the
 * operation: login, createdirect, create, delete, changepassword or forgotpassword. Return values
 * are discarded, so callers learn of failure only through whatever getSingle throws. The
 * endpoint's base URL comes from the nested provider, which asks ServerUrlManager for its
 * Authentication URL.
 */
using shared.valderen.util;
using shared.valderen.web;
using java.lang;

namespace pelvabex.authentication
{
  /// <summary>
  /// Base URL -> /Authentication
  /// </summary>
  public class AuthenticationClient : java.lang.ObjectJava, IAuthentication
  { 
    /// <summary>
    /// Created once by initMembers in the constructor and shared by every operation below.
    /// </summary>
    public RestEndPoint<object> mAuthenticationEndpoint;

    private void initMembers()
    {
      mAuthenticationEndpoint = new RestEndPoint<object>(new AuthenticationClient.AuthenticationUrlProvider(), typeof(object), false);
    }

    public virtual void login(UserCredentials credentials)
    {
      // The credentials object is added whole, unlike createUser and changePassword, which split
      // credentials into explicitly named email and password parameters.
      mAuthenticationEndpoint.getSubObject("login").getSingle<UrlParameterDto>(new UrlParameterDto().add(credentials));

    }

    public virtual void createUser(UserCredentials admin, UserCredentials credentials)
    {
      // The admin pair goes under admin and adminpassword, while the new account's user and
      // password are sent as email and password.
      mAuthenticationEndpoint.getSubObject("createdirect").getSingle<UrlParameterDto>(new UrlParameterDto()
            .add("admin", admin.getUser()).add("adminpassword", admin.getPassword()).add("email", credentials.getUser()).add("password", credentials.getPassword())
        );
    }

    public virtual void createUser(string email)
    {
      mAuthenticationEndpoint.getSubObject("create")
        .getSingle<UrlParameterDto>(new UrlParameterDto().add("email", email));
    }

    public virtual void deleteUser(UserCredentials credentials, string email)
    {
      // Sends deleteUserData as false; use the three-argument overload to send true.
      deleteUser(credentials, email, false);
    }

    public virtual void deleteUser(UserCredentials credentials, string email, bool deleteUserData)
    {
      // The flag travels as the text produced by StringJava.valueOf rather than as a typed value.
      mAuthenticationEndpoint.getSubObject("delete").getSingle<UrlParameterDto>(new UrlParameterDto()
            .add(credentials)
            .add("email", email)
            .add("deleteUserData", java.lang.StringJava.valueOf(deleteUserData))
        );
    }

    public virtual void changePassword(UserCredentials credentials, string newPassword)
    {
      mAuthenticationEndpoint.getSubObject("changepassword").getSingle<UrlParameterDto>(new UrlParameterDto()
          .add("email", credentials.getUser())
          .add("password", credentials.getPassword())
          .add("newpassword", newPassword)
        );
    }

    public virtual void forgotPassword(string email)
    {
      mAuthenticationEndpoint.getSubObject("forgotpassword").getSingle<UrlParameterDto>(new UrlParameterDto()
                  .add("email", email)
        );
    }

    public class AuthenticationUrlProvider : shared.valderen.util.IFunction0<string>
    {
      public AuthenticationUrlProvider()
      {
      }
      public virtual string getValue()
      {
        // Looked up on every getValue call, so the URL is not cached by the provider itself.
        return shared.valderen.io.ServerUrlManager.getInstance().getUrl( shared.valderen.io.ServerUrlManager.Authentication);
      }
    }
        

    public AuthenticationClient()
    {
      initMembers();
    }
  }
}
