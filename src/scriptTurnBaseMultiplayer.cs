/*
 * Signs the player in through Unity's Social API and, on success, opens the Google Play Games
 * turn-based invitation screen; when a match starts it hides the main menu canvas and shows the
 * race track through scriptUI. A failed sign-in or match start shows the notification panel
 * instead.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi.Multiplayer;
using UnityEngine.SocialPlatforms;
using UnityEngine.UI;

public class scriptTurnBaseMultiplayer : MonoSingleton<scriptTurnBaseMultiplayer>
{
    public Image _notificationPanel;

	// Use this for initialization
	void Awake ()
    {
        Instance = this;
	}
	
    void Start ()
    {

    }

    public void Login ()
    {
        Social.localUser.Authenticate ( (bool success) => 
        {
            if (success)
            {
                CreateWithInvitationScreen ();
            }
            else
            {
                _notificationPanel.gameObject.SetActive (true);
            }
        }
        );
       
    }

    public void CreateWithInvitationScreen ()
    {
        // The arguments are minimum opponents 1, maximum opponents 2, variant 0, then the
        // callback.
        PlayGamesPlatform.Instance.TurnBased.CreateWithInvitationScreen (1, 2, 0, OnMatchStarted);
    }

    private void  OnMatchStarted(bool success, TurnBasedMatch match)
    {
        if(success)
        {
            scriptUI.Instance.GetMainMenuCanvas.gameObject.SetActive (false);
            scriptUI.Instance.GetRaceTrack.gameObject.SetActive (true);
        }
        else
        {
            _notificationPanel.gameObject.SetActive (true);
        }
    }
}
