namespace elmeTia
{
    /// <summary>
    /// The InsERT system whose podmiot the program works in.
    /// </summary>
    public enum InsertSystem
    {
        Subiekt
    }
}
