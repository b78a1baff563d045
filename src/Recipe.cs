/*
 * Links a material combination to a robot prefab, with a probability that defaults to 1 and an
 * appearance grade.
 */
using UnityEngine;
using System;
[System.Serializable]
public class Recipe
{
		public Transform robot;
		public float probability;
		public int appearanceGrade;
		public Materials [] materials;
		public enum Materials
		{
				Clod,Fiber,Wood,Metal,Plastic,Jewel,None = 0
		}
		public Recipe ()
		{
				this.probability = 1;
		}

		public virtual RobotData getRobotData ()
		{
				return (RobotData)robot.GetComponent (typeof(RobotData));
		}

}
