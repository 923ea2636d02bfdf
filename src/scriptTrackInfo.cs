/*
 * Exposes a track's two starting positions and its ending position, all set in the inspector,
 * through read-only properties on a scene-wide instance registered in Awake.
 */
using UnityEngine;

public class scriptTrackInfo : MonoSingleton<scriptTrackInfo>
{
    [SerializeField]
    private Transform _firststartingPosition;
    [SerializeField]
    private Transform _secondStartingPosition;
    [SerializeField]
    private Transform _endingPosition;

    // Use this for initialization
    void Awake ()
    {
        Instance = this;
    }

    public Transform GetFirstStartingPosition
    {
        get { return _firststartingPosition; }
    }

    public Transform GetSecondStartingPosition
    {
        get { return _secondStartingPosition; }
    }

    public Transform GetEndindPosition
    {
        get { return _endingPosition; }
    }
}
