using UnityEngine;

/// <summary>
/// The state component that UIMenu_Settlement requires on its object (RequireComponent); it holds
/// nothing the game reads.
/// </summary>
public class SimpleState : MonoBehaviour
{
}
