// Stand-in for the touch joystick asset (TouchController): DogScript only declares a field of it.
public class TouchController : UnityEngine.MonoBehaviour { }
