using UnityEngine;

public class DesignData : MonoBehaviour
{
	public TextAsset DatabaseFile;
	/// <summary>
	/// Initialised so readers get an empty string rather than null.
	/// </summary>
	public string Password = string.Empty;

	/// <summary>
	/// Loads the store table from DatabaseFile, whose rows are plain text.
	/// </summary>
	void Awake ()
	{
		DBC_Store_List.Load(DatabaseFile.text);
	}
}
