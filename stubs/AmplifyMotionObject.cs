// Stand-in for the renderer's motion-blur component: a bare component that draws nothing.
public class AmplifyMotionObject : UnityEngine.MonoBehaviour { }
