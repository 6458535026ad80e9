using UnityEngine;

/// <summary>
/// Sprite atlas of the triple wheel; TripleWheelGameLogic looks it up on its otherScript object.
/// </summary>
public class BingoAtlas : MonoBehaviour
{
}
