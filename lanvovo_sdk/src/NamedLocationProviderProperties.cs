namespace dradevex
{
    /// <summary>
    /// What a named-location provider or record enumeration tells about its source; the
    /// providers fill it, the program reads nothing of it yet.
    /// </summary>
    public class NamedLocationProviderProperties
    {
    }
}
