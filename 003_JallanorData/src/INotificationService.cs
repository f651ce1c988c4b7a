/*
 * Contract to register a device for notifications and to unregister it by device token, both
 * authorised by an API access token.
 */
using System;
using System.Threading.Tasks;

namespace Jallanor.Data
{
    public interface INotificationService : IDependency, IDisposable
    {
        Task Register(DeviceNotificationRegistration registration, string apiAccessToken);

        Task Unregister(string deviceToken, string apiAccessToken);
    }
}
