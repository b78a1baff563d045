/*
 * A timed action that overrides the motor's speeds for duration seconds while the action animation
 * plays. It then restores the speeds saved at the start, returns to walking and disables itself.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class MovementAction : Action
{
		public WaraWaraMovementMotor motor;
		public float targetWalkingSpeed;
		public float targetTurningSpeed;
		public float decreaseWalkingSpeedRate;
		public float decreaseTurningSpeedRate;
		private float originalTurningSpeed;
		private float originalWalkingSpeed;
		public MovementAction ()
		{
				decreaseWalkingSpeedRate = 1.0f;
				decreaseTurningSpeedRate = 1.0f;
		}
		public override IEnumerator  actionOnce ()
		{
				if (motor) {
						originalWalkingSpeed = motor.walkingSpeed;
						originalTurningSpeed = motor.turningSpeed;
						motor.turningSpeed = targetTurningSpeed;
						motor.walkingSpeed = targetWalkingSpeed;
				}
				anim.CrossFade ("action");
				yield return new WaitForSeconds (duration);
				anim.CrossFade ("walk");
				if (motor) {
						motor.turningSpeed = originalTurningSpeed;
						motor.walkingSpeed = originalWalkingSpeed;
				}
				enabled = false;
				yield break;
		}
		/// <summary>
		/// While the action is enabled, both speeds are multiplied by their rates each frame; a
		/// rate of 0.9 shrinks them toward zero, and the default 1 holds them steady.
		/// </summary>
		public override void Update ()
		{
				if (!motor)
						return;
				motor.turningSpeed = motor.turningSpeed * decreaseTurningSpeedRate;
				motor.walkingSpeed = motor.walkingSpeed * decreaseWalkingSpeedRate;
		}
}
