/*
 * Gives each subclass type one static instance that the subclass assigns in Awake; a read before
 * that logs an error and throws, and the reference is cleared when the application quits.
 */
using UnityEngine;

public class MonoSingleton<T> : MonoBehaviour
{
	/// <summary>
	/// A static field in a generic class, so each T gets its own separate slot.
	/// </summary>
	static T _instance;
	public static T Instance {
		get
        {
		    if ( _instance != null )  return _instance;
		    
		    string msg = typeof(T).Name + " is not attached to a gameObject or the gameObject is not active."
		                 + "\nMake also sure to set 'Instance = this;' in your Awake() function!";
		    
            Debug.LogError (msg);
            throw new System.NullReferenceException (msg);
		}
        protected set
        {
            _instance = value;
        }
	}

	public static bool IsInitialized {
		get
        {
			return ( _instance != null );
		}
	}

    protected virtual void OnApplicationQuit()
    {
        _instance = default(T);
    }
}
