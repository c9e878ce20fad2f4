namespace GameDataEditor
{
	/// <summary>
	/// Keys of the items in game data, named schema_item.
	/// </summary>
	public class GDEItemKeys
	{
		public static string vehicles_vehicleslist = "vehicleslist";
	}
}
