/*
 * Swaps which UI images are visible when the Escape key is pressed or the back button is tapped,
 * by deactivating every image listed to hide and then activating every image listed to show.
 */
using UnityEngine;
using UnityEngine.UI;

public class scriptBackButton : MonoBehaviour {

	[SerializeField]private Image[] _thingsToHide;
    [SerializeField]private Image[] _thingsToDisplayShow;

	// Update is called once per frame
	void Update ()
    {
        // Escape takes the same hide-then-show path as BackButton but plays no tap sound.
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            ThingsToHide();
            ThingsToShow();
        }
	}

    public void BackButton()
    {
        scriptSoundManager.Instance.TapButton();
        ThingsToHide();
        ThingsToShow();
    }

    private void ThingsToHide()
    {
        foreach(Image thingsToHide in _thingsToHide)
        {
            thingsToHide.gameObject.SetActive(false);
        }
    }
    private void ThingsToShow()
    {
        foreach(Image thingsToShow in _thingsToDisplayShow)
        {
            thingsToShow.gameObject.SetActive(true);
        }
    }
}
