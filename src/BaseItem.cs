using UnityEngine;

/// <summary>
/// One character part as DataProvider lists it: where its image lies and how far it sits from the
/// character's origin.
/// </summary>
public class BaseItem
{
	public string id;
	public string name;
	public string imageName;
	public bool isSelected;
	public Vector3 offset;
	public string resourcePath;

	public BaseItem(string id, string name, string imageName, bool isSelected, Vector3 offset, string resourcePath)
	{
		this.id = id;
		this.name = name;
		this.imageName = imageName;
		this.isSelected = isSelected;
		this.offset = offset;
		this.resourcePath = resourcePath;
	}
}
