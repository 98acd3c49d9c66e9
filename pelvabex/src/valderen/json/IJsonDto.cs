namespace valderen.json
{
    /// <summary>
    /// Marks a class whose fields JsonSerializer writes to and reads from JSON.
    /// </summary>
    public interface IJsonDto
    {
    }
}
