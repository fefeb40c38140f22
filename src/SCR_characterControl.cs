/*
 * Empty behaviour that Play.Load puts on the player object.
 */
using UnityEngine;

public class SCR_characterControl : MonoBehaviour {
}
