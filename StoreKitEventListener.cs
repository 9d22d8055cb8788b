/*
 * Declares an empty MonoBehaviour that adds no fields, messages or behaviour.
 */
using UnityEngine;

public class StoreKitEventListener : MonoBehaviour {
}
