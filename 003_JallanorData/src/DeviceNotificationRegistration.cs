/*
 * Request body that NotificationService.Register serializes to JSON unchanged.
 */
namespace Jallanor.Data
{
    public class DeviceNotificationRegistration
    {
        public string Platform { get; set; }

        public string Handle { get; set; }

        public string[] Tags { get; set; }
    }
}
