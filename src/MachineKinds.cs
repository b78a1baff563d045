/*
 * Enumerates the two machine kinds, Normal and Vintage, as a serializable enum.
 */
using System;

[Serializable]
public enum MachineKinds
{
	Normal,
	Vintage,
}
