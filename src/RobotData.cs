/*
 * Per-robot prefab data: id, value and display strings, where each getter returns the localized
 * string when a label is set and the raw field otherwise.
 */
using UnityEngine;

[System.Serializable]
public class RobotData : MonoBehaviour
{
		public int robotId;
		public int robotValue;
		public string robotName;
		public string localizedRobotNameLabel;
		public string description;
		public string localizedDescriptionLabel;
		public RobotData ()
		{
		}
		//public getter
		public virtual object getRobotName ()
		{
				return  string.IsNullOrEmpty (localizedRobotNameLabel) ? robotName : Localization.getString (localizedRobotNameLabel);
		}
		public virtual object getRobotPluralName ()
		{
				if (string.IsNullOrEmpty (localizedRobotNameLabel))
						return robotName;
				// Tries the label plus "_p" first, so robot_a looks up robot_a_p, and falls back
				// to the singular localized name when that lookup is empty.
				string pluralName = Localization.getString (localizedRobotNameLabel + "_p") as string;
				return pluralName != string.Empty ? pluralName : Localization.getString (localizedRobotNameLabel);
		}
		public virtual object getDescription ()
		{
				return string.IsNullOrEmpty (localizedDescriptionLabel) ? description : Localization.getString (localizedDescriptionLabel);
		}
}
