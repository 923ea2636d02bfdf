/*
 * Plays the game's sound effects. Most clips play once through AudioSource.PlayClipAtPoint, either
 * at the track camera's position or at this object's position. The finish sound works in two
 * steps: SetWinSound or SetLostSound loads a clip into a dedicated source, and PlayWinLostSound
 * plays it later.
 */
using UnityEngine;

public class scriptSoundManager : MonoSingleton<scriptSoundManager> {
    [SerializeField]
    private AudioSource _audioSource;
    [SerializeField]
    AudioSource _finishSoundAudioSource;
    [SerializeField]
    private AudioClip _redLightSound;
    [SerializeField]
    private AudioClip _greenLightSound;
    [SerializeField]
    private AudioClip _tapSound;
    [SerializeField]
    private AudioClip _gearShiftSound;
    [SerializeField]
    AudioClip _winSound;
    [SerializeField]
    AudioClip _lostSound;
    [SerializeField]
    private AudioClip _cashRegisterSound;
    [SerializeField]
    AudioClip[] _skidSound, _upgradeIntallSounds;
    // Use this for initialization
    private void Awake()
    {
        Instance = this;
    }

    public void PlayRedLight()
    {
        AudioSource.PlayClipAtPoint(_redLightSound, scriptUI.Instance.GetTrackCamera.transform.position);
    }

    public void PlayGreenLight()
    {
        AudioSource.PlayClipAtPoint(_greenLightSound, scriptUI.Instance.GetTrackCamera.transform.position);
    }

    public void TapButton()
    {
        AudioSource.PlayClipAtPoint(_tapSound, this.transform.position,1);
    }

    public void UpgradeInstallSounds()
    {
        // Random.Range with ints excludes its upper bound, so any index of the array can be
        // picked; an empty array throws.
        AudioSource.PlayClipAtPoint(_upgradeIntallSounds[Random.Range(0,_upgradeIntallSounds.Length)], this.transform.position);
    }

    public void GearShiftSounds()
    {
        // The third argument is the volume, set to 2 here against the default of 1.
        AudioSource.PlayClipAtPoint(_gearShiftSound, scriptUI.Instance.GetTrackCamera.transform.position,2);
        
    }

    public void PlaySkidSound()
    {
        AudioSource.PlayClipAtPoint(_skidSound[Random.Range(0,_skidSound.Length)], scriptUI.Instance.GetTrackCamera.transform.position,2);

    }

    // sounds for win and lost
    public void SetWinSound()
    {
        _finishSoundAudioSource.clip = _winSound;
    }

    public void SetLostSound()
    {
        _finishSoundAudioSource.clip = _lostSound;
    }

    /// <summary>
    /// Plays whichever clip was last set; if neither setter ran, the source keeps the clip it
    /// already had.
    /// </summary>
    public void PlayWinLostSound()
    {
        _finishSoundAudioSource.Play();
    }

    public void PlayCashRegisterSound()
    {
        AudioSource.PlayClipAtPoint(_cashRegisterSound, this.transform.position, 2);
    }
}
