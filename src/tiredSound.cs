/*
 * Overrides nothing, so adds no state behaviour.
 */
using UnityEngine;

public class tiredSound : StateMachineBehaviour
{
}
