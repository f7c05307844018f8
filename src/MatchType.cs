/*
 * Match modes numbered 1 to 9; zero is not a defined member.
 */
using UnityEngine;

public enum MatchType
{
    KILL_MATCH = 1,
    LAP_MATCH = 2,
    TIME_MATCH = 3,
    COIN_MATCH = 4,
    PAOKU_MATCH = 5,
    JINJI_MATCH = 6,
	GOLD_MATCH = 7,
    TAOTAI_MATCH = 8,
    ADDTIME_MATCH = 9
}
