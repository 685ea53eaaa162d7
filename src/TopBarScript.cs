/*
 * Holds the top bar's back button, which the scene sets up.
 */
using UnityEngine;

public class TopBarScript : MonoBehaviour
{
    public GameObject btnBack;
}
