/*
 * The base class of item scripts such as AccessoryItemLogic. It holds nothing of its own: its
 * subclass uses only what MonoBehaviour gives.
 */
using UnityEngine;

public class ItemLogic : MonoBehaviour
{
}
