using UnityEngine;

// GameGUI and GameGUI1 only get it with GetComponent; nothing calls a member of it.
public class GunHanddle : MonoBehaviour {
}
