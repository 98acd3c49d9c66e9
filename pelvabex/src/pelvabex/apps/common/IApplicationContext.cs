namespace pelvabex.apps.common {
    /// <summary>
    /// The application as app commands get it through their execution context; callers that
    /// need more cast it to IApplication.
    /// </summary>
    public interface IApplicationContext {
    }
}
