using UnityEngine;

/// <summary>
/// Connection to the game server that SpAmGameManagerTimer's subclasses hold.
/// </summary>
public class NetworkManager : MonoBehaviour
{
}
