/*
 * A team service contract that declares no members beyond IDependency and Dispose.
 */
using System;

namespace Jallanor.Data.Services
{
    public interface ITeamService : IDependency, IDisposable
    {
    }
}
