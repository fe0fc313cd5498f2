/// <summary>
/// Pick up style.
/// </summary>
public enum PickUpStyle {
	Replace, 
	Add
};
