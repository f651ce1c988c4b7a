using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Jallanor.Data.Models;
using V2Models = Jallanor.Data.Models.V2;

namespace Jallanor.Data.Services
{
    /// <summary>
    /// Reads and submits predictions for the authenticated user.
    /// </summary>
    public interface IPredictionService : IDependency, IDisposable
    {
        /// <summary>
        /// Gets the predictions for the authenticated user.
        /// </summary>
        /// <param name="apiAccessToken">The API access token.</param>
        /// <param name="token">The cancellation token.</param>
        /// <returns>The predictions for the authenticated user.</returns>
        Task<IEnumerable<Prediction>> GetPredictions(CancellationToken token, string apiAccessToken);

        /// <summary>
        /// Gets the predictions for the current user.
        /// </summary>
        /// <param name="token">The cancellation token.</param>
        /// <param name="apiAccessToken">The API access token.</param>
        /// <returns>The user's predictions.</returns>
        Task<IEnumerable<ContestGame>> GetUserProfilePredictions(CancellationToken token, string apiAccessToken);

        /// <summary>
        /// Older form taking a Prediction and returning crowd averages, unlike the V2 overload that
        /// returns a CrowdsLine.
        /// </summary>
        Task<PredictionResult> MakePrediction(string apiAccessToken, Prediction prediction);

        /// <summary>
        /// Makes a prediction for a game.
        /// </summary>
        /// <param name="apiAccessToken">The API access token.</param>
        /// <param name="prediction">The user's prediction.</param>
        /// <returns>A CrowdsLine object for the game.</returns>
        Task<CrowdsLine> MakePrediction(string apiAccessToken, V2Models.UserPrediction prediction);
    }
}
