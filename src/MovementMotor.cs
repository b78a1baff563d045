/*
 * Shared steering state: Seek and Wander add to movementDirection, which WaraWaraMovementMotor
 * consumes and clears each physics step.
 */
using UnityEngine;

[System.Serializable]
public class MovementMotor : MonoBehaviour
{
		[HideInInspector]public Vector3
				movementDirection;
		[HideInInspector]public Vector3
				movementTarget;
				public MovementMotor ()
		{
		}
}
