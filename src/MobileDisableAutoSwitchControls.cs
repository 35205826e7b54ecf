/*
 * Empty component with no behaviour; adding it changes nothing.
 */
using UnityEngine;

public class MobileDisableAutoSwitchControls : MonoBehaviour
{
}
