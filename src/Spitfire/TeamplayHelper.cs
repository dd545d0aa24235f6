using UnityEngine;

namespace Spitfire
{
    public static class TeamplayHelper
    {
        // The player's team, as the game keeps it; empty when the player has none.
        public const string TeamKey = "teamId";

        public static bool IsInTeam()
        {
            return !string.IsNullOrEmpty(PlayerPrefs.GetString(TeamKey));
        }
    }
}
