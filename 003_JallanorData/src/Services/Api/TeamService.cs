/*
 * Holds no client and no members beyond an empty Dispose and a parameterless constructor, so it
 * sends no requests.
 */
using System.Net.Http;
using Newtonsoft.Json;
using Jallanor.Data.Models;
using AccessTokenResult = Jallanor.Data.Models.V2.AccessTokenResult;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services.Api
{
    public class TeamService : ITeamService
    {

        public void Dispose()
        {
        }
        public TeamService()
        {
        }
    }
}
