using System;
using System.Diagnostics.CodeAnalysis;

namespace Dranera.PocketTroopers.Common
{
    /// <summary> Provides ELO rank changes by matched players ELO ranks
    /// Source info can be found at http://en.wikipedia.org/wiki/Elo_rating_system </summary>
    public static class EloCalculator
    {
        /// <summary>
        /// Match scores for the player: 1 for a win, 0 for a loss, 0.5 for a draw.
        /// </summary>
        private const double WinS = 1.0;
        private const double LoseS = 0;
        private const double DrawS = 0.5;

        /// <summary>Gets new* player's ELO rank on win.</summary>
        /// <param name="winnerElo">The winner's ELO rank.</param>
        /// <param name="opponentElo">The opponent's ELO rank.</param>
        /// <param name="winnerK">The winner's K rank.</param>
        /// <returns>New* ELO rank.</returns>
        public static int GetEloWin(int winnerElo, int opponentElo, int winnerK)
        {
            return CalculateElo(winnerElo, opponentElo, winnerK, WinS);
        }

        /// <summary> Gets new* player's ELO rank on lose.</summary>
        /// <param name="loserElo">The loser's ELO rank.</param>
        /// <param name="opponentElo">The opponent's ELO rank.</param>
        /// <param name="loserK">The loser's K rank.</param>
        /// <returns> New* ELO rank. </returns>
        public static int GetEloLose(int loserElo, int opponentElo, int loserK)
        {
            return CalculateElo(loserElo, opponentElo, loserK, LoseS);
        }

        /// <summary> Gets new* player's ELO rank on draw.</summary>
        /// <param name="firstElo">The first player's ELO rank.</param>
        /// <param name="secondElo">The second player's ELO rank.</param>
        /// <param name="firstK">The first player's K rank.</param>
        /// <returns>New* ELO rank.</returns>
        public static int GetEloDraw(int firstElo, int secondElo, int firstK)
        {
            return CalculateElo(firstElo, secondElo, firstK, DrawS);
        }

        /// <summary> Calculates new player ELO rank by existing ranks. </summary>
        /// <param name="a"> Current ELO rank of player.</param>
        /// <param name="b"> Current ELO rank of opponent.</param>
        /// <param name="Ka"> K rank of player.</param>
        /// <param name="Sa"> Score value of the game for the player.</param>
        /// <returns>New* ELO rank.</returns>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1312:VariableNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed.")]
        private static int CalculateElo(int a, int b, int Ka, double Sa)
        {
            // Example: 1500 against 1500 with K 32 expects 0.5, so a win gives 1516 and a loss
            // gives 1484.
            var Ea = GetExpectedScore(a, b);
            // Math.Round rounds halves to even, and Convert.ToInt32 throws if the result leaves
            // int range.
            return Convert.ToInt32(Math.Round(a + (Ka * (Sa - Ea))));
        }

        /// <summary>Gets the expected score of player with ELO rank "firstElo" agains the opponent's rank "secondElo".</summary>
        /// <param name="firstElo">ELO rank one.</param>
        /// <param name="secondElo">ELO rank two.</param>
        /// <returns>The score.</returns>
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1312:VariableNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed.")]
        [SuppressMessage("StyleCop.CSharp.NamingRules", "SA1313:FieldNamesMustBeginWithLowerCaseLetter", Justification = "Reviewed.")]
        public static double GetExpectedScore(int firstElo, int secondElo)
        {
            // A player 400 points ahead expects about 0.91; equal ratings give exactly 0.5.
            return 1 / (1 + Math.Pow(10, (double)(secondElo - firstElo) / 400));
        }
    }
}
