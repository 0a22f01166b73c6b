/// <summary>
/// Three states, and Empty is declared first, so it is the default value.
/// </summary>
public enum ObjectStatus {
	Empty,
	Picked,
	Used
}
