/*
 * Fetches blog entries; one overload takes an HttpClient from the caller, so the caller controls
 * that client's lifetime and settings.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;

namespace Jallanor.Data.Services
{
    public interface IBlogService : IDependency, IDisposable
    {
        Task<IEnumerable<BlogEntry>> GetBlogEntries( CancellationToken cancellationToken);

        Task<IEnumerable<BlogEntry>> GetBlogEntries(HttpClient client, CancellationToken cancellationToken);
    }
}
