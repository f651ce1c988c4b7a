/*
 * Exercises the user service: login, registration, name availability, password reset, user and
 * profile data, photo upload and leaderboards. Failures arrive as JallanorApiException, and the
 * tests compare both its Code and its Message exactly. Tests that change state work on a fresh
 * account from Api.NewUser, which keeps the shared signed-in account's data unchanged.
 */
using Jallanor.Data;
using Jallanor.Data.Models;
using Jallanor.Data.Services;
using Newtonsoft.Json.Linq;
using Xunit;

namespace Jallanor.Tests.Data;

public class UserTests
{
    readonly IUserService _users = Api.Resolve<IUserService>();

    [Fact]
    public async Task Login_IssuesTokenAndRefusesWrongPassword()
    {
        var user = await _users.GetUser(await Api.SignIn());
        Assert.Equal("alice@example.com", user.Email);

        // A wrong password must throw rather than return a token.
        var ex = await Assert.ThrowsAsync<JallanorApiException>(() => _users.Login(new TokenRequest { Email = "alice@example.com", Password = "wrong" }));
        Assert.Equal((int)ApiError.NoNetwork, ex.Code);
        Assert.Equal("The e-mail or password is incorrect.", ex.Message);
    }

    [Fact]
    public async Task Register_CreatesAccountAndShowsServerRefusal()
    {
        var (email, token) = await Api.NewUser();
        Assert.Equal(email, (await _users.GetUser(token)).Email);

        // The username is made from the token's first six characters, so only the repeated e-mail
        // can clash with the account just created.
        var ex = await Assert.ThrowsAsync<JallanorApiException>(() => _users.Register(email, "pass1234", "pass1234", "other" + token.Substring(0, 6), "Test", "User"));
        Assert.Equal(1, ex.Code);
        Assert.Equal("An account with this e-mail address already exists.", ex.Message);
    }

    [Fact]
    public async Task Register_EmptyRequiredFieldIsRefusedBeforeSending()
    {
        // An empty fifth argument is refused with code 1 and the first-name message.
        var ex = await Assert.ThrowsAsync<JallanorApiException>(() => _users.Register("x@example.com", "pass1234", "pass1234", "x", "", "User"));
        Assert.Equal(1, ex.Code);
        Assert.Equal("First name is required.", ex.Message);
    }

    [Fact]
    public async Task CheckAvailability_TakenNameComesWithSuggestions()
    {
        // CheckAvailability returns raw JSON text, so the test parses it with JObject to read its
        // fields.
        var result = JObject.Parse(await _users.CheckAvailability(CancellationToken.None, "Alice", "Archer", "alice"));
        Assert.False((bool)result["IsAvailable"]);
        Assert.Contains("alice1", result["UsernameSuggestions"].ToObject<string[]>());
    }

    [Fact]
    public async Task ResetPassword_CodeSetsNewPassword_UnknownEmailRefused()
    {
        var (email, _) = await Api.NewUser();
        await _users.RequestResetPasswordCode(email);
        // The reset code is read directly from Api.Server.Store instead of being received, and
        // signing in with the new password proves the reset worked.
        await _users.RequestResetPassword(email, Api.Server.Store.ResetCode(email), "newpass", "newpass");
        Assert.NotEmpty(await Api.SignIn(email, "newpass"));

        var ex = await Assert.ThrowsAsync<JallanorApiException>(() => _users.RequestResetPasswordCode("nobody@example.com"));
        Assert.Equal((int)ApiError.RequestPasswordReset, ex.Code);
        Assert.Equal("No account with a password uses this e-mail address.", ex.Message);
    }

    [Fact]
    public async Task UserAndProfile_AreComputedFromPredictions_UnknownTokenGivesNull()
    {
        var token = await Api.SignIn();
        var user = await _users.GetUser(token);
        var profile = await _users.GetUserProfile(CancellationToken.None, token);
        // The check is a lower bound because other tests register more users.
        Assert.True(user.UserCount >= 4);
        Assert.True(user.Points > 0);
        Assert.Equal("alice", profile.Username);
        Assert.Equal(80, profile.WinPercent);
        Assert.Equal("", profile.Avatar);
        Assert.Contains(profile.LeagueStatistics, s => s.LeagueName == "NFL");

        // An unknown token gives null instead of throwing.
        Assert.Null(await _users.GetUser("not-a-token"));
    }

    [Fact]
    public async Task UploadPhoto_BothOverloadsStoreThePicture()
    {
        var (_, token) = await Api.NewUser();
        await _users.GetUser(token);
        // The cast to Stream selects the Stream overload, and the MemoryStream passed below
        // selects the other overload.
        await _users.UploadPhoto(CancellationToken.None, (Stream)new MemoryStream(new byte[] { 1, 2, 3 }), token);
        var png = new byte[] { 137, 80, 78, 71, 9 };
        await _users.UploadPhoto(CancellationToken.None, new MemoryStream(png), token);

        var avatar = (await _users.GetUser(token)).Avatar;
        // Avatar holds a URL fetched with a plain HttpClient, and its bytes must equal the second
        // upload, so the later picture replaces the earlier one.
        Assert.Equal(png, await new HttpClient().GetByteArrayAsync(avatar));
    }

    [Fact]
    public async Task Leaderboards_DailyMessageAndPages()
    {
        var token = await Api.SignIn();
        var daily = await _users.GetLeaderboard(CancellationToken.None, token);
        Assert.Equal("carol", daily.DailyPlayers.First().Username);
        // The total player count varies between runs, so only the rank and the points are fixed in
        // the pattern.
        Assert.Matches("^You are ranked 2 of [0-9]+ with 40 points.$", await _users.GetLeaderboardMessage(token));
        Assert.Matches("^You are ranked 2 of", await _users.GetLeaderboardMessage(CancellationToken.None, token));

        // Called with 2 and 1 as its last two arguments, the query returns only alice, at rank 2,
        // matching the rank in the daily message.
        var second = await _users.GetLeaderboards(CancellationToken.None, token, false, 2, 1);
        Assert.Equal("alice", second.Single().Username);
        Assert.Equal(2, second.Single().Rank);
    }
}
