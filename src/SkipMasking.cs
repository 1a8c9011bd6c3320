/*
 * Empty MonoBehaviour that defines no members and adds no behaviour.
 */
using UnityEngine;

public class SkipMasking : MonoBehaviour
{
}
