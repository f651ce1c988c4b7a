/*
 * Declares the contract for user account operations against a remote API: fetching users, profiles
 * and leaderboards, checking name availability, uploading photos, logging in, registering and
 * resetting passwords. Every method is asynchronous, and most take an access token string and a
 * CancellationToken as their first argument.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;
using Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services
{
	/// <summary>
	/// Because the interface extends IDisposable, whoever obtains an implementation must dispose
	/// it.
	/// </summary>
	public interface IUserService : IDependency, IDisposable
	{
		Task<User> GetUser(string apiAccessToken);
		Task<UserProfile> GetUserProfile(CancellationToken cancellationToken, string apiAccessToken);
		Task<IEnumerable<User>> GetLeaderboards(CancellationToken cancellationToken, string apiAccessToken, bool byAccuracy, int page, int count);
		Task<DailyLeaderboard> GetLeaderboard(CancellationToken cancellationToken, string apiAccessToken);
		Task<string> GetLeaderboardMessage(string apiAccessToken);
		/// <summary>
		/// This overload differs from the one above only in taking a CancellationToken.
		/// </summary>
		Task<string> GetLeaderboardMessage(CancellationToken cancellationToken, string apiAccessToken);
		Task<string> CheckAvailability(CancellationToken cancellationToken, string firstname, string lastname, string username);
		Task UploadPhoto(CancellationToken cancellationToken, Stream photoStream, string apiAccessToken);
		/// <summary>
		/// The compiler binds to this overload instead of the Stream one whenever the argument's
		/// static type is MemoryStream.
		/// </summary>
		Task UploadPhoto(CancellationToken cancellationToken, MemoryStream photoStream, string apiAccessToken);
		Task<AccessTokenResult> Login(TokenRequest tokenRequest);
		/// <summary>
		/// Email, passwords and username must be passed; the rest default to empty strings and a
		/// mobile registration source, but an empty first or last name is still rejected.
		/// </summary>
		Task<AccessTokenResult> Register(string email, string password, string confirmPassword, string username, string firstName = "", string lastName = "", string gender = "", RegistrationSource registrationSource = RegistrationSource.Mobile, string registrationSourceId = "");
		Task RequestResetPasswordCode(string email);
		Task RequestResetPassword(string email, string code, string password, string confirmPassword);

		/// <summary>
		/// Because the error flag is true, any call to this method fails to compile.
		/// </summary>
		[Obsolete("Use Task<AccessTokenResult> IUserService.Login(facebookAccessToken) instead.", true)]
		Task<string> Authenticate(string facebookAccessToken);
	}
}
