using UnityEngine;

/// <summary>
/// Bets placed on one number spot of the roulette table; SpAmShowResultsTimer looks it up on each spot.
/// </summary>
public class SpAmAllBetsTimer : MonoBehaviour
{
}
