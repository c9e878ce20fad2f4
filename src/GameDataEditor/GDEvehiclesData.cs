using System.Collections.Generic;

namespace GameDataEditor
{
	/// <summary>
	/// Holds the list of every vehicle record. Each entry of "list" in game data is the key of a
	/// vehicle record, loaded as a GDEvehicleData.
	/// </summary>
	public class GDEvehiclesData : IGDEData
	{
		public GDEvehiclesData()
		{
			_key = string.Empty;
		}

		#region Serialized Fields
		private List<GDEvehicleData> _list = new List<GDEvehicleData>();
		#endregion //Serialized Fields
		#region Public Properties
		public List<GDEvehicleData> list
		{
			get
			{
				return _list;
			}
		}
		#endregion //Public Properties
		#region Keys
		private static string listKey = "list";
		#endregion //Keys
		#region Load
		public override void LoadFromDict( string dataKey, Dictionary<string, object> dict )
		{
			_key 						= dataKey;
			if (dict == null)
			{
				LoadFromSavedData( dataKey );
			}
			else
			{
				dict.TryGetCustomList(listKey, out _list);
			}
		}

		/// <summary>
		/// The list itself has no saved form; only its records save their own values.
		/// </summary>
		public override void LoadFromSavedData( string dataKey )
		{
			_key 						= dataKey;
		}
		#endregion //Load
	}
}
