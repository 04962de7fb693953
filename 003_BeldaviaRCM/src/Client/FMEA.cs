namespace Beldavia.RCM.Client.FMEA
{
	// Analysis.cs names these FMEA types in using aliases; no code uses them yet.
	internal class Category { }

	internal class Criticality { }

	internal class DetectionType { }
}
