/*
 * User profile contract: Facebook id, permission flags, scores, counters such as InterParts and
 * NotationCount, profile and friends JSON, and beat-friend lookups.
 */
using Boomlagoon.JSON;

public interface IUser {
	string Fbuid{get;set;}
	bool GrantUserFriend{get;set;}
	bool GrantPublicProfile{get;set;}
	bool GrantPublishActions {get;set;}
	bool AlreadyAskedPerms {get;set;}
	int BestScore{get;set;}
	bool ExistInParse{get;set;}
	int InterParts{get;set;}
	int NotationCount{get;set;}
	bool AlreadyRate {get;set;}
	JSONObject Me { get; set; }
	JSONArray Friends { get; set; }
	int LastScore { get; set; }
	JSONObject GetBeatFriend();
	JSONObject GetFriendToBeat();
	/// <summary>
	/// The friend is identified by uid and the score is passed as a string.
	/// </summary>
	void SetFriendScore(string uid,string score);
	JSONObject LastBeatFriend { get; set; }
}
