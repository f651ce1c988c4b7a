/*
 * Carries an updated CrowdsLine and a ContestUserPrediction together as one result.
 */
using Newtonsoft.Json;
using Jallanor.Data.Models;

namespace Jallanor.Android.ViewModels
{
    public class GameViewResult
    {
        public CrowdsLine UpdatedCrowdsLine { get; set; }

        public ContestUserPrediction UserPrediction { get; set; }
    }
}
