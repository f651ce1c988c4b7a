namespace Jallanor.Data
{
    /// <summary>
    /// Marks the services the app registers in its container.
    /// </summary>
    public interface IDependency
    {
    }
}
