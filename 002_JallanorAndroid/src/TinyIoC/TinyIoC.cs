/*
 * Enumerates the fallback choices when named or unregistered type resolution fails.
 */
namespace TinyIoC
{
  #region TinyIOC Enums

  public enum NamedResolutionFailureActions
  {
    AttemptUnnamedResolution,
    Fail
  }

  public enum UnregisteredResolutionActions
  {
    AttemptResolve,
    Fail,
    GenericsOnly
  }

  #endregion
}
