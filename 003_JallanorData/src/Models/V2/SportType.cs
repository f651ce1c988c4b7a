/*
 * Sport kinds, implicitly numbered 0 to 3 from Basketball.
 */
namespace Jallanor.Data.Models.V2
{
    public enum SportType
    {
        Basketball,
        Football,
        Baseball,
        Soccer
    }
}
