/*
 * Holds global and friends rankings keyed by string, with flags asking for reloads.
 */
using System.Collections.Generic;
using Boomlagoon.JSON;

public interface IRanking {
	Dictionary<string, RankingVO> GlobalRanking { get; set; }
	Dictionary<string, RankingVO> FriendsRanking { get; set; }
	bool NeedGlobalReloaded { get; set; }
	bool NeedFriendsReloaded { get; set; }
}
