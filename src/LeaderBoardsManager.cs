using GooglePlayGames;
using UnityEngine;

/// <summary>
/// Hands leaderboards, scores and achievements to Play Games.
/// </summary>
public class LeaderBoardsManager : MonoSingleton<LeaderBoardsManager>
{
	void Awake()
	{
		Instance = this;
	}

	public void ShowLeaderBoard(string code)
	{
		PlayGamesPlatform.Instance.ShowLeaderboardUI(code);
	}

	public void UnlockAchievement(string id)
	{
		PlayGamesPlatform.Instance.ReportProgress(id, 100.0, (bool success) => { });
	}

	public void PostScore(string code, long score)
	{
		PlayGamesPlatform.Instance.ReportScore(score, code, (bool success) => { });
	}
}
