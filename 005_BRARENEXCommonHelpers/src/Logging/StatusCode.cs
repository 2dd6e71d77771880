namespace BRARENEX.Common.Logging
{
    /// <summary>
    /// Outcome of an operation as ThreadLogger writes it.
    /// </summary>
    public enum StatusCode
    {
        Pass,
        Fail
    }
}
