// Stand-ins for the engine's standard character assets: empty, only their enabled flag is used.
using UnityEngine;

public class CharacterMotor : MonoBehaviour {
}

public class FPSInputController : MonoBehaviour {
}

public class MouseLook : MonoBehaviour {
}
