using Java.Lang;
using Jallanor.Data.Models;

/**
 * View wrapper for games.
 */
namespace Jallanor.Android.Adapters
{
    /// <summary>
    /// Carries a ContestGame as a Java object so it can be stored as a view tag.
    /// </summary>
    public class LiveGameWrapper : Object
    {
        public ContestGame Game { get; private set; }

        /// <summary>
        /// Main Constructor.
        /// </summary>
        /// <param name="game"></param>
        public LiveGameWrapper(ContestGame game)
        {
            Game = game;
        }
    }
}
