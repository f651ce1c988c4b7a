/*
 * Leagues a game can belong to; values count up from NFL at 0.
 */
namespace Jallanor.Data.Models.V2
{
    public enum GameLeague
    {
        NFL,
        NCAAF,
        NCAAM,
        NBA,
        CFL,
        MLB,
        EPL,
        Worldcup,
        NHL,
        WNBA,
        SoccerUCL,
        MMA
    }
}
