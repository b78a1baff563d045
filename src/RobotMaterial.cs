/*
 * Describes a material's display name, cost and icon. getDisplayName prefers the localized label
 * when one is set.
 */
using UnityEngine;
using System;

[Serializable]
public class RobotMaterial:MonoBehaviour
{
	public string displayName;
	public string localizedDisplayNameLabel;
	public int cost;
	public string iconName;
	
	public virtual object getDisplayName() {
		return string.IsNullOrEmpty(localizedDisplayNameLabel)? displayName:Localization.getString(localizedDisplayNameLabel);
	}
}
