/*
 * Fuel type set in the inspector: cost, speed (divided by creation rate for the interval) and
 * endurance, plus a display name localized when a label is set.
 */
using UnityEngine;

[System.Serializable]
public class MachineFuel : MonoBehaviour
{

		public string displayName;
		public string localizedDisplayNameLabel;
		public int cost;
		public int speed;
		public int endurance;
		public string iconName;
		public MachineFuel ()
		{
		}
		public virtual object getDisplayName ()
		{
				return string.IsNullOrEmpty (localizedDisplayNameLabel) ? displayName : Localization.getString (localizedDisplayNameLabel);
		}
}
