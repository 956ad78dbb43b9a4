namespace quameVik.CoreFoundation
{
    /// <summary>
    /// The Json writer an IJsonType writes itself into.
    /// </summary>
    public interface IJsonWriter
    {
    }
}
